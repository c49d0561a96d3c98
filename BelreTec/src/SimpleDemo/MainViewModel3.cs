/*
 * Builds a fixed set of OxyPlot chart models from readings stored in a SQLite database file and
 * exposes them as properties for a view to bind to. The constructor does all the work in one pass:
 * it opens the database, loads datapoint values, copies the first tenth of one list into ten line
 * series with identical points, gives each chart a time axis and one or three value axes from
 * createYAxis, and then assigns the charts to the Model properties. Nothing changes after
 * construction, because every property setter is private.
 */
using System;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace SimpleDemo
{
    public class MainViewModel3
    {
        /// <summary>
        /// Returns a hidden left-hand linear axis with panning and zooming switched off, so the
        /// visible range stays fixed at min..max (default -10..110). startPosition and endPosition
        /// are fractions of the plot height, and they let several axes share one chart in separate
        /// bands. An axis made without a key is the only vertical axis of its model and is used by
        /// that model's series by default.
        /// </summary>
        private Axis createYAxis(double min = -10, double max = 110, double startPosition = 0, double endPosition = 1, string axisKey = "")
        {
            var linAxis = new LinearAxis()
            {
                Position = AxisPosition.Left,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                IsAxisVisible = false,
                Unit = "min",
                Title = "Value [%]:",
                Minimum = min,
                Maximum = max,
                StartPosition = startPosition,
                EndPosition = endPosition,
                Key = axisKey
            };


            return linAxis;
        }

        public MainViewModel3()
        {
            // The database file is looked up in the process working directory, which is printed to
            // the console first so a wrong path can be spotted.
            var currentDirectory = Environment.CurrentDirectory;
            System.Console.WriteLine("CurrentDicrectory:" + currentDirectory);
            var filename = "ZalnovioSQLDatabase07.SQLite";
            // The path is joined with a backslash, so it is written in Windows form.
            BelreTec.DatabaseProvider database = new BelreTec.DatabaseProvider(currentDirectory + @"\" + filename, false);
            // Values are loaded for the datapoints with ids 1 and 2, but only the second list
            // feeds the series below.
            var datapointList0 = BelreTec.DatapointValue.GetValues(database, 1);
            var datapointList1 = BelreTec.DatapointValue.GetValues(database, 2);
            // Nine separate models are built, one per chart, because each series and axis here is
            // added to exactly one model.
            var plotModel = new PlotModel();
            var plotModel0 = new PlotModel();
            var plotModel1 = new PlotModel();
            var plotModel2 = new PlotModel();
            var plotModel3 = new PlotModel();
            var plotModel4 = new PlotModel();
            var plotModel5 = new PlotModel();
            var plotModel6 = new PlotModel();

            // OxyThickness takes left, top, right and bottom, so every chart gets 5 on the left
            // and 40 on the right with no top or bottom padding.
            plotModel.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel0.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel1.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel2.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel3.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel4.Padding = new OxyThickness(5, 0, 40, 0);
            // The last two charts get 40 of bottom padding as well, since they are the only ones
            // whose time axis and its labels are shown.
            plotModel5.Padding = new OxyThickness(5, 0, 40, 40);
            plotModel6.Padding = new OxyThickness(5, 0, 40, 40);

            // Only the first chart gets a green plot area, and its series below is the only red
            // one.
            plotModel.PlotAreaBackground = OxyColor.FromRgb(0, 255, 0);
            // A fixed 20 left margin is used in place of the automatic margin, so the plot areas
            // line up when the charts are stacked even though their value axes are hidden.
            plotModel.PlotMargins = new OxyThickness(20,0,0,0);
            plotModel0.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel1.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel2.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel3.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel4.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel5.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel6.PlotMargins = new OxyThickness(20, 0, 0, 0);

            var lineSerie = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
                Color = OxyColor.FromRgb(255, 0, 0)
            };
            // The remaining series set no Color, so OxyPlot picks each line's colour from the
            // model's default palette.
            var lineSerie0 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
            };
            var lineSerie1 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
            };
            var lineSerie2 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
            };
            var lineSerie3 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
            };
            var lineSerie4 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
            };
            var lineSerie5 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
            };
            var lineSerie6 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
            };
            var lineSerie7 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
            };
            var lineSerie8 = new LineSeries
            {
                MarkerType = MarkerType.None,
                StrokeThickness = 1.0,
                CanTrackerInterpolatePoints = false,
                Smooth = false,
            };

            // These keys bind the three series of the last chart to the three banded value axes
            // created further down with the same keys.
            lineSerie6.YAxisKey = "YAxis01"; lineSerie7.YAxisKey = "YAxis02"; lineSerie8.YAxisKey = "YAxis03";

            // Only the first tenth of the list is plotted, and the count uses integer division: 95
            // readings give 9 points per series, and fewer than 10 readings give empty series.
            for (var i = 0; i < datapointList1.Count / 10; i++)
            {
                lineSerie.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
                lineSerie0.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
                lineSerie1.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
                lineSerie2.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
                lineSerie3.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
                lineSerie4.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
                lineSerie5.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
                lineSerie6.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
                lineSerie7.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
                lineSerie8.Points.Add(new DataPoint(DateTimeAxis.ToDouble(datapointList1[i].Timestamp), datapointList1[i].Value));
            }

            lineSerie8.CanTrackerInterpolatePoints = true;
            // In the tracker format, {0} is the series title, {1} and {2} are the x-axis title and
            // value, and {3} and {4} are the y-axis title and value, each shown with up to three
            // decimals.
            lineSerie8.MarkerResolution = 10;
            lineSerie8.TrackerFormatString = "{0}\n{1}: {2:0.###}\n{3}: {4:0.###}";
            lineSerie8.CanTrackerInterpolatePoints = false;
            lineSerie7.CanTrackerInterpolatePoints = false;

            // Every chart gets a bottom time axis, but it is hidden on the first six, so only the
            // last two show time labels.
            plotModel.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time"});
            plotModel0.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time"});
            plotModel1.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time" });
            plotModel2.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time" });
            plotModel3.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time" });
            plotModel4.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time" });
            plotModel5.Axes.Add(new DateTimeAxis { StringFormat = "dd/MM HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = true, Title = "Time" });
            plotModel6.Axes.Add(new DateTimeAxis { StringFormat = "dd/MM HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = true, Title = "Time", TicklineColor=OxyColor.FromRgb(255, 0, 0) });
            // Models 0, 2, 4 and 6 keep the default -10..110 range, which fits the percent values
            // named in the axis title.
            var yAxis0 = createYAxis();
            // Models 1, 3 and 5 use a -0.5..1.5 range, which leaves half a unit of room around a
            // signal that moves between 0 and 1.
            var yAxis1 = createYAxis(-0.5, 1.5);
            var yAxis2 = createYAxis();
            var yAxis3 = createYAxis(-0.5, 1.5);
            var yAxis4 = createYAxis();
            var yAxis5 = createYAxis(-0.5, 1.5);
            var yAxis6 = createYAxis();
            // The last chart stacks three keyed axes over 0–0.2, 0.3–0.6 and 0.7–1 of its height,
            // leaving gaps between the bands; each band draws the same points, because all three
            // series hold the same data.
            var yAxis7 = createYAxis(-10, 110, 0, 0.2, "YAxis01");
            var yAxis8 = createYAxis(-10, 110, 0.3, 0.6, "YAxis02");
            var yAxis9 = createYAxis(-10, 110, 0.7, 1, "YAxis03");
            // Only the top band is retitled, though it stays hidden like the other value axes.
            yAxis9.Title = "Damper";
            plotModel.Axes.Add(yAxis0);
            plotModel0.Axes.Add(yAxis1);
            plotModel1.Axes.Add(yAxis2);
            plotModel2.Axes.Add(yAxis3);
            plotModel3.Axes.Add(yAxis4);
            plotModel4.Axes.Add(yAxis5);
            plotModel5.Axes.Add(yAxis6);
            plotModel6.Axes.Add(yAxis7);
            plotModel6.Axes.Add(yAxis8);
            plotModel6.Axes.Add(yAxis9);
            plotModel.Series.Add(lineSerie);
            plotModel0.Series.Add(lineSerie0);
            plotModel1.Series.Add(lineSerie1);
            plotModel2.Series.Add(lineSerie2);
            plotModel3.Series.Add(lineSerie3);
            plotModel4.Series.Add(lineSerie4);
            plotModel5.Series.Add(lineSerie5);
            // The last chart holds three series, each bound through its YAxisKey to one band axis.
            plotModel6.Series.Add(lineSerie6);
            plotModel6.Series.Add(lineSerie7);
            plotModel6.Series.Add(lineSerie8);

            // Model and Model0 point to the same PlotModel instance, so a change made through one
            // is seen through the other.
            this.Model = plotModel;
            this.Model0 = plotModel;
            // From here each property number is one higher than its local variable, so Model1 is
            // plotModel0 and Model7 is plotModel6, the chart with three bands.
            this.Model1 = plotModel0;
            this.Model2 = plotModel1;
            this.Model3 = plotModel2;
            this.Model4 = plotModel3;
            this.Model5 = plotModel4;
            this.Model6 = plotModel5;
            this.Model7 = plotModel6;
        }
        /// <summary>
        /// These properties are set only in the constructor, so a bound view reads the same chart
        /// objects for the whole life of this instance.
        /// </summary>
        public PlotModel Model { get; private set; }
        public PlotModel Model0 { get; private set; }
        public PlotModel Model1 { get; private set; }
        public PlotModel Model2 { get; private set; }
        public PlotModel Model3 { get; private set; }
        public PlotModel Model4 { get; private set; }
        public PlotModel Model5 { get; private set; }
        public PlotModel Model6 { get; private set; }
        public PlotModel Model7 { get; private set; }
    }



}
