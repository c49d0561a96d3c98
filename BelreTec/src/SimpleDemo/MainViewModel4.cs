/*
 * Reads archived datapoint values from an SQLite file in the working directory and turns them into
 * one OxyPlot chart with a shared time axis and several stacked vertical lanes. The constructor
 * loads each datapoint list, passes each list to fillSeries to build a line series, creates the
 * axes with createYAxis, places icon images beside the lanes, and finally publishes the finished
 * model through Model01. Series and axes are linked only by matching key strings such as "YAxis02"
 * and "XAxisTime". The constructor does all the work, so loading the data, icon and database files
 * happens when the object is created.
 */
using System;
using System.Collections.Generic;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System.IO;
using OxyPlot.Annotations;
using BelreTec;
using DatapointState = BelreTec.ArchiveValueStatusEnum;

namespace SimpleDemo
{
    /// <summary>
    /// Holds a single public result, Model01. It is filled once by the constructor and can only be
    /// set from inside the class.
    /// </summary>
    public class MainViewModel4
    {
        /// <summary>
        /// The steps run in a fixed order: read data, configure and fill series, load icons, add
        /// annotations and axes, add series, then assign Model01. Any missing database or icon file
        /// makes the constructor throw before Model01 is set.
        /// </summary>
        public MainViewModel4()
        {

            // The working directory is the base for both the database file and the Icons folder.
            // The paths are joined with a backslash, so they take the Windows path form.
            string path = Environment.CurrentDirectory;
            Console.WriteLine("CurrentDicrectory:" + path);
            string databaseName = "SQL_Tellania_Sprint2.SQLite";
            // One provider instance serves every GetValues call below.
            DatabaseProvider databaseProvider = new DatabaseProvider(path + "\\" + databaseName);
            int datapointId_TEMPERATURE_MATERIAL_ACTUAL = 1;
            DatapointValue.GetValues(databaseProvider, datapointId_TEMPERATURE_MATERIAL_ACTUAL);
            DatapointValue.GetValues(databaseProvider, datapointId_TEMPERATURE_MATERIAL_ACTUAL);
            // Each GetValues call returns the archived entries for one numeric datapoint id.
            // fillSeries later reads each entry's Timestamp, Value and State.
            List<DatapointValue> TEMPERATURE_MATERIAL_ACTUAL = DatapointValue.GetValues(databaseProvider, datapointId_TEMPERATURE_MATERIAL_ACTUAL);

            int datapointId_TEMPERATURE_MATERIAL_REQUIRED = 2;
            List<DatapointValue> TEMPERATURE_MATERIAL_REQUIRED = DatapointValue.GetValues(databaseProvider, datapointId_TEMPERATURE_MATERIAL_REQUIRED);

            int datapointId_VOLTAGE_CVS1 = 5;
            List<DatapointValue> VOLTAGE_CVS1 = DatapointValue.GetValues(databaseProvider, datapointId_VOLTAGE_CVS1);


             int datapointId_TEMPERATURE_AIR_EXTERNAL = 6;
            List<DatapointValue> TEMPERATURE_AIR_EXTERNAL = DatapointValue.GetValues(databaseProvider, datapointId_TEMPERATURE_AIR_EXTERNAL);

             int datapointId_HUMIDITY_AIR_EXTERNAL = 7;
            List<DatapointValue> HUMIDITY_AIR_EXTERNAL = DatapointValue.GetValues(databaseProvider, datapointId_HUMIDITY_AIR_EXTERNAL);

            int datapointId_TEMPERATURE_FURNACE_OUTLET_MINIMAL = 13;
            List<DatapointValue> TEMPERATURE_FURNACE_OUTLET_MINIMAL = DatapointValue.GetValues(databaseProvider, datapointId_TEMPERATURE_FURNACE_OUTLET_MINIMAL);
            int datapointId_CURRENT_RUNNING_FEEDER1_CVS1 = 16;
            List<DatapointValue> CURRENT_RUNNING_FEEDER1_CVS1 = DatapointValue.GetValues(databaseProvider, datapointId_CURRENT_RUNNING_FEEDER1_CVS1);

            int datapointId_TEMPERATURE_AIR_FURNACE_OUTLET_ACTUAL = 12;
            List<DatapointValue> TEMPERATURE_AIR_FURNACE_OUTLET_ACTUAL = DatapointValue.GetValues(databaseProvider, datapointId_TEMPERATURE_AIR_FURNACE_OUTLET_ACTUAL);



            // create the plot model
           var tmp = new PlotModel()
            {
                Padding = new OxyThickness(5, 0, 40, 0),
                PlotMargins = new OxyThickness(20, 0, 0, 0)
            };

            // create line series (markers are hidden)
            var series1 = new LineSeries
            {
                Title = "Venkovní teplota vzduchu",
                MarkerType = MarkerType.None,

                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
                Color = OxyColor.FromRgb(255, 0, 0)
            };

            // Series 2 to 8 share one untitled style. They differ only in the lane axis they are
            // bound to below and in their background.
            var series2 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
            };

            var series3 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
            };

            var series4 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
            };

            var series5 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
            };
            var series6 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
            };
            var series7 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
            };
            var series8 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
            };

            var series9 = new LineSeries
            {
                Title = "Minimální teplota materiálu",
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
            };
            var series10 = new LineSeries
            {
                Title = "Požadovaná teplota materiálu",
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
            };
            var series11 = new LineSeries
            {
                Title = "Venkovní relativní vlhkost vzduchu",
                MarkerType = MarkerType.None,
                StrokeThickness = 1,
                CanTrackerInterpolatePoints = true,
                Smooth = false,
                Color = OxyColor.FromRgb(0, 0, 0)
            };

            // A series is drawn against the axis whose Key equals this string, so every key here
            // must match a Key passed to createYAxis. Series 1, 9 and 10 share YAxis01, which puts
            // the outside air temperature and both material temperature curves on one temperature
            // scale.
            series1.YAxisKey = "YAxis01";
            series2.YAxisKey = "YAxis02";
            series3.YAxisKey = "YAxis03";
            series4.YAxisKey = "YAxis04";
            series5.YAxisKey = "YAxis05";
            series6.YAxisKey = "YAxis06";
            series7.YAxisKey = "YAxis07";
            series8.YAxisKey = "YAxis08";
            series9.YAxisKey = "YAxis01";
            series10.YAxisKey = "YAxis01";
            series11.YAxisKey = "YAxisHumidity";

            // Create XAxis Link
            series1.XAxisKey = "XAxisTime";
            // All series share the single DateTimeAxis keyed "XAxisTime", so panning or zooming in
            // time moves every lane together.
            series2.XAxisKey = "XAxisTime";
            series3.XAxisKey = "XAxisTime";
            series4.XAxisKey = "XAxisTime";
            series5.XAxisKey = "XAxisTime";
            series6.XAxisKey = "XAxisTime";
            series7.XAxisKey = "XAxisTime";
            series8.XAxisKey = "XAxisTime";
            series9.XAxisKey = "XAxisTime";
            series10.XAxisKey = "XAxisTime";
            series11.XAxisKey = "XAxisTime";


            
            // Only the even-numbered lane series get this light fill. With series 3, 5 and 7 left
            // unfilled, neighbouring lanes alternate in shade.
            series2.Background = OxyColor.FromRgb(245, 245, 239);
            series4.Background = OxyColor.FromRgb(245, 245, 239);
            series6.Background = OxyColor.FromRgb(245, 245, 239);
            series8.Background = OxyColor.FromRgb(245, 245, 239);
            
            // Which data goes into which series is set here, not by the series titles. These calls
            // are the only place that links a datapoint list to a lane.
            fillSeries(series1, TEMPERATURE_AIR_EXTERNAL, false);
            fillSeries(series9, TEMPERATURE_MATERIAL_ACTUAL, false);
            fillSeries(series10, TEMPERATURE_MATERIAL_REQUIRED, false);
            fillSeries(series11, HUMIDITY_AIR_EXTERNAL, false);
            fillSeries(series2, TEMPERATURE_FURNACE_OUTLET_MINIMAL, false);
            fillSeries(series3, TEMPERATURE_AIR_FURNACE_OUTLET_ACTUAL, false);
            // Passing true makes fillSeries ignore the values and draw a flat line at 0 over the
            // list's timestamps.
            fillSeries(series4, VOLTAGE_CVS1, true);
            fillSeries(series5, VOLTAGE_CVS1, true);
            fillSeries(series6, VOLTAGE_CVS1, true);
            fillSeries(series7, VOLTAGE_CVS1, true);
            fillSeries(series8, VOLTAGE_CVS1, true);


            var annotation = new ImageAnnotation();

            var anno1 = new RectangleAnnotation()
            {
                MinimumY = 0,
                MaximumY = 30,
                YAxisKey = "YAxis02",
                TextRotation = 10,
                Text = "RectangleAnnotation",
                Fill = OxyColors.Blue,
                Stroke = OxyColors.Black,
                StrokeThickness = 2
            };

            // Seven icon files are loaded from the Icons folder under the working directory. They
            // are used in this order by the seven image annotations below.
            string p1 = path + "\\Icons\\door.png";
            string p2 = path + "\\Icons\\vent.png";
            string p3 = path + "\\Icons\\cool.png";
            string p4 = path + "\\Icons\\heat.png";
            string p5 = path + "\\Icons\\humi.png";
            string p6 = path + "\\Icons\\vent_rev.png";
            string p7 = path + "\\Icons\\err.png";
            OxyImage icon01, icon02, icon03, icon04, icon05, icon06, icon7;

            // FileMode.Open throws if the file does not exist, so every icon must be present for
            // the constructor to finish. Each stream is closed as soon as its OxyImage has been
            // built.
            using (var icon01FileStream = new FileStream(p1, FileMode.Open, FileAccess.Read))
                icon01 = new OxyImage(icon01FileStream);
            
            using (var icon02FileStream = new FileStream(p2, FileMode.Open, FileAccess.Read))
                icon02 = new OxyImage(icon02FileStream);

            using (var icon03FileStream = new FileStream(p3, FileMode.Open, FileAccess.Read))
                icon03 = new OxyImage(icon03FileStream);

            using (var icon04FileStream = new FileStream(p4, FileMode.Open, FileAccess.Read))
                icon04 = new OxyImage(icon04FileStream);

            using (var icon05FileStream = new FileStream(p5, FileMode.Open, FileAccess.Read))
                icon05 = new OxyImage(icon05FileStream);

            using (var icon06FileStream = new FileStream(p6, FileMode.Open, FileAccess.Read))
                icon06 = new OxyImage(icon06FileStream);

            using (var icon7Stream = new FileStream(p7, FileMode.Open, FileAccess.Read))
                icon7 = new OxyImage(icon7Stream);

            // Each icon's Y is one minus the middle of a lane's StartPosition–EndPosition range.
            // For example, 1 − (0.43 + 0.50) / 2 = 0.535 matches lane YAxis02, and 1 − (0.36 +
            // 0.43) / 2 = 0.605 matches YAxis03. X = 0 with right alignment and a −5 offset puts
            // the icon just left of the plot area.
            tmp.Annotations.Add(new ImageAnnotation()
            {
                ImageSource = icon01,
                X = new PlotLength(0, PlotLengthUnit.RelativeToPlotArea),
                Y = new PlotLength(0.535, PlotLengthUnit.RelativeToPlotArea),
               OffsetX = new PlotLength(-5, PlotLengthUnit.ScreenUnits),
                OffsetY = new PlotLength(0, PlotLengthUnit.ScreenUnits),
                Height = new PlotLength(20, PlotLengthUnit.ScreenUnits),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Middle
            });

            tmp.Annotations.Add(new ImageAnnotation()
            {
                ImageSource = icon02,
                X = new PlotLength(0, PlotLengthUnit.RelativeToPlotArea),
                Y = new PlotLength(0.605, PlotLengthUnit.RelativeToPlotArea),
                OffsetX = new PlotLength(-5, PlotLengthUnit.ScreenUnits),
                OffsetY = new PlotLength(0, PlotLengthUnit.ScreenUnits),
                Height = new PlotLength(20, PlotLengthUnit.ScreenUnits),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Middle
            });

            tmp.Annotations.Add(new ImageAnnotation()
            {
                ImageSource = icon03,
                X = new PlotLength(0, PlotLengthUnit.RelativeToPlotArea),
                Y = new PlotLength(0.675, PlotLengthUnit.RelativeToPlotArea),
                OffsetX = new PlotLength(-5, PlotLengthUnit.ScreenUnits),
                OffsetY = new PlotLength(0, PlotLengthUnit.ScreenUnits),
                Height = new PlotLength(20, PlotLengthUnit.ScreenUnits),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Middle
            });
            tmp.Annotations.Add(new ImageAnnotation()
            {
                ImageSource = icon04,
                X = new PlotLength(0, PlotLengthUnit.RelativeToPlotArea),
                Y = new PlotLength(0.745, PlotLengthUnit.RelativeToPlotArea),
                OffsetX = new PlotLength(-5, PlotLengthUnit.ScreenUnits),
                OffsetY = new PlotLength(0, PlotLengthUnit.ScreenUnits),
                Height = new PlotLength(20, PlotLengthUnit.ScreenUnits),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Middle
            });
            tmp.Annotations.Add(new ImageAnnotation()
            {
                ImageSource = icon05,
                X = new PlotLength(0, PlotLengthUnit.RelativeToPlotArea),
                Y = new PlotLength(0.815, PlotLengthUnit.RelativeToPlotArea),
                OffsetX = new PlotLength(-5, PlotLengthUnit.ScreenUnits),
                OffsetY = new PlotLength(0, PlotLengthUnit.ScreenUnits),
                Height = new PlotLength(20, PlotLengthUnit.ScreenUnits),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Middle
            });
            tmp.Annotations.Add(new ImageAnnotation()
            {
                ImageSource = icon06,
                X = new PlotLength(0, PlotLengthUnit.RelativeToPlotArea),
                Y = new PlotLength(0.885, PlotLengthUnit.RelativeToPlotArea),
                OffsetX = new PlotLength(-5, PlotLengthUnit.ScreenUnits),
                OffsetY = new PlotLength(0, PlotLengthUnit.ScreenUnits),
                Height = new PlotLength(20, PlotLengthUnit.ScreenUnits),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Middle
            });
            // The bottom lane spans 0 to 0.08 instead of 0.07, so its middle is 0.04 and the icon
            // goes at 1 − 0.04 = 0.96. Its step from the icon above is therefore 0.075, not 0.07.
            tmp.Annotations.Add(new ImageAnnotation()
            {
                ImageSource = icon7,
                X = new PlotLength(0, PlotLengthUnit.RelativeToPlotArea),
                Y = new PlotLength(0.96, PlotLengthUnit.RelativeToPlotArea),
                OffsetX = new PlotLength(-5, PlotLengthUnit.ScreenUnits),
                OffsetY = new PlotLength(0, PlotLengthUnit.ScreenUnits),
                Height = new PlotLength(20, PlotLengthUnit.ScreenUnits),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Middle
            });



            // create X axis DateTime 
            tmp.Axes.Add(new DateTimeAxis
            {
                StringFormat = "dd/MM/yy ",
                Key = "XAxisTime",
                Position = AxisPosition.Bottom,

                IsAxisVisible = true,
                Title = "Datum a čas",
                TicklineColor = OxyColor.FromRgb(255, 0, 0),
                StartPosition = 0,
                EndPosition = 1,
            });


            // The temperature axis is visible and covers the upper half of the plot height (0.50
            // to 1), with a fixed range from −8 to 20.
            var yaxis1 = createYAxis(-8, 20, 0.50, 1, "YAxis01", true, "");
            // Clearing the single-space format that createYAxis sets lets this axis show its
            // numeric tick labels with default formatting.
            yaxis1.StringFormat = null;
            yaxis1.Unit = "°C";
            yaxis1.Title = "Teplota";
            // With Title "Teplota" and Unit "°C", this format renders the axis title as "Teplota
            // [°C]".
            yaxis1.TitleFormatString = "{0} [{1}]";


            // The humidity axis shares the 0.50–1 band with the temperature axis but has its own
            // 20 to 100 range.
            var yaxis9 = createYAxis(20, 100, 0.50, 1, "YAxisHumidity", true, "");
            yaxis9.StringFormat = null;
            yaxis9.Unit = "%";
            yaxis9.Title = "Relativní vlhkost";
            yaxis9.TitleFormatString = "{0} [{1}]";
            // Moving this axis to the right keeps its labels from overlapping the temperature
            // axis, which also spans the upper half.
            yaxis9.Position = AxisPosition.Right;

            // The lane axes stack downward from 0.50: each is 0.07 tall (0.43–0.50, 0.36–0.43, and
            // so on down to 0.08–0.15), and the last takes 0 to 0.08. Their ranges stay fixed
            // because createYAxis turns off pan and zoom, and they are created hidden.
            var yaxis2 = createYAxis(-10, 110, 0.43, 0.50, "YAxis02", false, "");
            var yaxis3 = createYAxis(-10, 110, 0.36, 0.43, "YAxis03", false, "");
            var yaxis4 = createYAxis(-10, 070, 0.29, 0.36, "YAxis04", false, "");
            var yaxis5 = createYAxis(-10, 070, 0.22, 0.29, "YAxis05", false, "");
            var yaxis6 = createYAxis(-10, 070, 0.15, 0.22, "YAxis06", false, "");
            var yaxis7 = createYAxis(-10, 070, 0.08, 0.15, "YAxis07", false, "");
            var yaxis8 = createYAxis(-10, 070, 0, 0.08, "YAxis08", false, "");

            // Axis order here does not bind anything; series find their axes by Key alone.
            tmp.Axes.Add(yaxis1);
            tmp.Axes.Add(yaxis2);
            tmp.Axes.Add(yaxis3);
            tmp.Axes.Add(yaxis4);
            tmp.Axes.Add(yaxis5);
            tmp.Axes.Add(yaxis6);
            tmp.Axes.Add(yaxis7);
            tmp.Axes.Add(yaxis8);
            tmp.Axes.Add(yaxis9);
            


            // Series are drawn in the order they are added, so the upper-band curves come first
            // and the lane series are drawn after them.
            tmp.Series.Add(series1);
            tmp.Series.Add(series9);
            tmp.Series.Add(series10);
            tmp.Series.Add(series11);

            tmp.Series.Add(series2);
            tmp.Series.Add(series3);
            tmp.Series.Add(series4);
            tmp.Series.Add(series5);
            tmp.Series.Add(series6);
            tmp.Series.Add(series7);
            tmp.Series.Add(series8);

            // Assigned last, so Model01 only ever holds a fully built model.
            Model01 = tmp;
        }

        /// <summary>
        /// Converts an archive list into points on the given series and returns that same series.
        /// For non-zero mode it draws a step line: each GOOD sample after the first two entries is
        /// preceded by a point at its own timestamp holding the last GOOD value. The line then ends
        /// with one extra point at a fixed closing timestamp.
        /// </summary>
        private OxyPlot.Series.LineSeries fillSeries(OxyPlot.Series.LineSeries series, List<DatapointValue> archiveData, bool zero = false)
        {
            // Holds the last GOOD value written. It stays 0 if no GOOD entry is seen, or in zero
            // mode.
            double previousValue = 0;
            // A fixed closing time at which the final point is always added, whatever timestamps
            // the list contains.
            DateTime archiveSourceTimestamp = new DateTime(2017, 3, 10);

            for (int tmp = 0; tmp < archiveData.Count; tmp++)
            {
                
                // In zero mode, every entry adds a point at y = 0 whatever its State, so the line
                // marks the list's time span rather than its values.
                if (zero)
                {
                    series.Points.Add(new OxyPlot.DataPoint(
                    DateTimeAxis.ToDouble(archiveData[tmp].Timestamp),
                    0));
                }
                else
                {
                    // Entries whose State is anything other than GOOD add no points and leave
                    // previousValue unchanged. The curve therefore bridges over them from the last
                    // GOOD value.
                    if (archiveData[tmp].State == DatapointState.GOOD)
                    {
                        
                        // The check uses the loop index over all entries, not a count of GOOD
                        // ones. For example, with three GOOD entries valued 5, 7 and 9, the points
                        // are (t0,5), (t1,7), (t2,7), (t2,9), then the closing point at value 9.
                        if (tmp > 1)
                        {
                            series.Points.Add(new OxyPlot.DataPoint(
                                                 DateTimeAxis.ToDouble(archiveData[tmp].Timestamp),
                                                 previousValue));
                        }
                        series.Points.Add(new OxyPlot.DataPoint(
                        DateTimeAxis.ToDouble(archiveData[tmp].Timestamp),
                        archiveData[tmp].Value));

                        
                        
                        // Stored after both points are added, so the next GOOD sample's step point
                        // uses this sample's value.
                        previousValue = archiveData[tmp].Value;
                    }
                }

            }
            
            // Always appended, even for an empty list, where it becomes the only point with value
            // 0. If the closing time is earlier than the data, the line runs back to it from the
            // last sample.
            series.Points.Add(new OxyPlot.DataPoint(
                        DateTimeAxis.ToDouble(archiveSourceTimestamp),
                        previousValue));
            return series;
        }
        /// <summary>
        /// Set only by the constructor. It is the model a view binds to.
        /// </summary>
        public OxyPlot.PlotModel Model01 { get; private set; }
        /// <summary>
        /// Builds a left-side LinearAxis with a fixed range, placed between startPosition and
        /// endPosition as fractions of the plot height. The title parameter is accepted but not
        /// used in the body.
        /// </summary>
        private OxyPlot.Axes.Axis createYAxis(double min = -10, double max = 110,
            double startPosition = 0, double endPosition = 1,
            string axisKey = "", bool visibleAxis = false, string title = "")
        {
            // With pan and zoom off, the Minimum and Maximum stay exactly as given. The
            // single-space StringFormat and TitleFormatString blank the labels and title unless a
            // caller overrides them, as the caller does for the temperature and humidity axes.
            var yAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                IsAxisVisible = visibleAxis,
                Unit = "min",
                Minimum = min,
                Maximum = max,
                StartPosition = startPosition,
                EndPosition = endPosition,
                MajorGridlineStyle = LineStyle.Solid,
                TitleFormatString = " ",
                StringFormat = " ",
                FontWeight = 700,

                TickStyle = OxyPlot.Axes.TickStyle.Inside
            };

            // The key must match a series' YAxisKey for that series to be drawn against this axis.
            yAxis.Key = axisKey;
            return yAxis;
        }
    }

}
