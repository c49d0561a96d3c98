using System;
using System.Collections.Generic;
using System.Windows.Controls;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

using BelreTec;
using DataPoint = OxyPlot.DataPoint;

namespace SimpleDemo
{
    /// <summary>
    /// Holds one preconfigured WPF DatePicker, built once in the constructor and exposed through a
    /// property that only the class itself can set.
    /// </summary>
    class DataPicker
    {
        public DataPicker()
        {
            // The selected date falls inside the display range, so the picker opens on a date it
            // is allowed to show; weeks start on Monday.
            DatePicker datePicker = new DatePicker()
            {
                SelectedDate = new DateTime(2009, 03, 23),
                DisplayDateStart = new DateTime(2009, 01, 01),
                DisplayDateEnd = new DateTime(2009, 12, 31),
                SelectedDateFormat = DatePickerFormat.Long,
                FirstDayOfWeek = DayOfWeek.Monday
            };

            DataPicker01 = datePicker;
        }

        public DatePicker DataPicker01 { get; private set; }

    }

    /// <summary>
    /// Builds seven plot models with identical time axes and margins, so that stacked in a view
    /// their horizontal positions line up.
    /// </summary>
    public class MainViewModel2
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainViewModel2" /> class.
        /// </summary>
        public MainViewModel2()
        {
            // The database path is built from the process working directory, not the executable's
            // folder, so the file must sit where the program is started from.
            string DirectoryName = Environment.CurrentDirectory;
            Console.WriteLine("CurrentDicrectory:"+ DirectoryName);

            string DataBaseName = "ZalnovioSQLDatabase07.SQLite";
            // The path is joined with a backslash, a Windows separator.
            DatabaseProvider DataBase = new DatabaseProvider(DirectoryName+"\\"+DataBaseName, false, null);
            List<DatapointValue> LineSeries1 = DatapointValue.GetValues(DataBase, 1);
            List<DatapointValue> LineSeries2 = DatapointValue.GetValues(DataBase, 2);

            // Model holds channel 1, and Model1 to Model6 each hold a copy of channel 2 with a
            // different marker.
            var plotModel = new PlotModel();
            var plotModel1 = new PlotModel();
            var plotModel2 = new PlotModel();
            var plotModel3 = new PlotModel();
            var plotModel4 = new PlotModel();
            var plotModel5 = new PlotModel();
            var plotModel6 = new PlotModel();
            // OxyThickness takes left, top, right, bottom; all models share the 5 and 40 side
            // padding so their plot areas have the same width.
            plotModel.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel1.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel2.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel3.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel4.Padding = new OxyThickness(5, 0, 40, 0);
            plotModel5.Padding = new OxyThickness(5, 0, 40, 0);
            // Only this last model gets 40 bottom padding, leaving room for the one visible time
            // axis and its labels.
            plotModel6.Padding = new OxyThickness(5, 0, 40, 40);

            // Only the channel 1 model gets a coloured plot-area background.
            plotModel.PlotAreaBackground = OxyColor.FromRgb(0, 255, 00);
            plotModel.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel1.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel2.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel3.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel4.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel5.PlotMargins = new OxyThickness(20, 0, 0, 0);
            plotModel6.PlotMargins = new OxyThickness(20, 0, 0, 0);



            // Only series1 has an explicit colour; the others use OxyPlot's default palette.
            var series1 = new LineSeries { MarkerType = MarkerType.Circle , Color = OxyColor.FromRgb(255, 00, 00)};
            var series2 = new LineSeries { MarkerType = MarkerType.Cross };
            var series3 = new LineSeries { MarkerType = MarkerType.Triangle };
            var series4 = new LineSeries { MarkerType = MarkerType.Diamond };
            var series5 = new LineSeries { MarkerType = MarkerType.None };
            var series6 = new LineSeries { MarkerType = MarkerType.Star };
            var series7 = new LineSeries { MarkerType = MarkerType.Plus };

            // The loop runs to the count of LineSeries1 but also indexes LineSeries2; channel 2
            // points are added only while channel 2 has rows, and extra rows in channel 2 are dropped.
            for (int i = 0; i < LineSeries1.Count; i++)
            {
                // Example: with 5 rows in channel 1 and 3 in channel 2, series1 gets 5 points and
                // series2 to series7 get 3 each; an empty channel 1 leaves every series empty.
                series1.Points.Add(new DataPoint(DateTimeAxis.ToDouble(LineSeries1[i].Timestamp), LineSeries1[i].Value));
                if (i >= LineSeries2.Count)
                    continue;
                series2.Points.Add(new DataPoint(DateTimeAxis.ToDouble(LineSeries2[i].Timestamp), LineSeries2[i].Value));
                series3.Points.Add(new DataPoint(DateTimeAxis.ToDouble(LineSeries2[i].Timestamp), LineSeries2[i].Value));
                series4.Points.Add(new DataPoint(DateTimeAxis.ToDouble(LineSeries2[i].Timestamp), LineSeries2[i].Value));
                series5.Points.Add(new DataPoint(DateTimeAxis.ToDouble(LineSeries2[i].Timestamp), LineSeries2[i].Value));
                series6.Points.Add(new DataPoint(DateTimeAxis.ToDouble(LineSeries2[i].Timestamp), LineSeries2[i].Value));
                series7.Points.Add(new DataPoint(DateTimeAxis.ToDouble(LineSeries2[i].Timestamp), LineSeries2[i].Value));


            }


            // Every time axis except the last is hidden; each model still needs one so the series
            // can be placed on a time scale.
            plotModel.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time" , Position = AxisPosition.Bottom, IsAxisVisible = false, Title="Time"});
            plotModel1.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time" });
            plotModel2.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time" });
            plotModel3.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time" });
            plotModel4.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time" });
            plotModel5.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = false, Title = "Time" });
            plotModel6.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm", Key = "Time", Position = AxisPosition.Bottom, IsAxisVisible = true, Title = "Time" });

            // The y ranges alternate: Model1, Model3 and Model5 show channel 2 on -0.5 to 1.5,
            // while Model2, Model4 and Model6 show it on the default -10 to 110.
            Axis ActiveAxis1 = createYAxis();
            Axis ActiveAxis2 = createYAxis(-0.5, 1.5);
            Axis ActiveAxis3 = createYAxis();
            Axis ActiveAxis4 = createYAxis(-0.5, 1.5);
            Axis ActiveAxis5 = createYAxis();
            Axis ActiveAxis6 = createYAxis(-0.5, 1.5);
            Axis ActiveAxis7 = createYAxis();

            plotModel.Axes.Add(ActiveAxis1);
            plotModel1.Axes.Add(ActiveAxis2);
            plotModel2.Axes.Add(ActiveAxis3);
            plotModel3.Axes.Add(ActiveAxis4);
            plotModel4.Axes.Add(ActiveAxis5);
            plotModel5.Axes.Add(ActiveAxis6);
            plotModel6.Axes.Add(ActiveAxis7);


            // The series name no axis keys, so OxyPlot binds each one to its model's only
            // horizontal and vertical axis.
            plotModel.Series.Add(series1);
            plotModel1.Series.Add(series2);
            plotModel2.Series.Add(series3);
            plotModel3.Series.Add(series4);
            plotModel4.Series.Add(series5);
            plotModel5.Series.Add(series6);
            plotModel6.Series.Add(series7);


            // Model and Model0 refer to the same PlotModel instance, so a change made through
            // either one shows in both.
            Model = plotModel;
            Model0 = plotModel;
            Model1 = plotModel1;
            Model2 = plotModel2;
            Model3 = plotModel3;
            Model4 = plotModel4;
            Model5 = plotModel5;
            Model6 = plotModel6;

        }

        /// <summary>
        /// Returns a fresh hidden left axis for each model, since one axis object cannot be shared
        /// between plot models; the fixed range plus disabled pan and zoom keep every plot on the
        /// same scale.
        /// </summary>
        private Axis createYAxis(double min = -10, double max = 110)
        {
            var yAxis1 = new LinearAxis()
            {
                Position = AxisPosition.Left,
                Key = "Temp",
                IsPanEnabled = false,
                IsZoomEnabled = false,
                IsAxisVisible = false,
                Unit = "min",
                Title = "Value [%]:",
                Minimum = min,
                Maximum = max
            };

            return yAxis1;
        }


        /// <summary>
        /// Gets the plot model.
        /// </summary>
        /// <value>The plot model.</value>

        public PlotModel Model { get; private set; }

        /// <summary>
        /// Set once in the constructor; nothing here rebuilds the models after construction.
        /// </summary>
        public PlotModel Model0 { get; private set; }
        public PlotModel Model1 { get; private set; }
        public PlotModel Model2 { get; private set; }
        public PlotModel Model3 { get; private set; }
        public PlotModel Model4 { get; private set; }
        public PlotModel Model5 { get; private set; }
        public PlotModel Model6 { get; private set; }


    }

    /// <summary>
    /// Draws channel 1 and channel 2 as two titled series in one chart with a formatted time axis.
    /// </summary>
    public class MainViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainViewModel" /> class.
        /// </summary>
        public MainViewModel()
        {
            string DirectoryName = Environment.CurrentDirectory;
            Console.WriteLine("CurrentDicrectory:" + DirectoryName);

            string DataBaseName = "ZalnovioSQLDatabase07.SQLite";
            DatabaseProvider DataBase = new DatabaseProvider(DirectoryName+"\\"+ DataBaseName, false, null);
            List<DatapointValue> LineSeries1 = DatapointValue.GetValues(DataBase, 1);
            List<DatapointValue> LineSeries2 = DatapointValue.GetValues(DataBase, 2);

            // The title and subtitle are shown, unlike in MainViewModel2, and both series share
            // this one model.
            var plotModel = new PlotModel { Title = "Simple example", Subtitle = "using OxyPlot" };
            var series1 = new LineSeries { Title = "Series 1", MarkerType = MarkerType.Circle };
            var series2 = new LineSeries { Title = "Series 2", MarkerType = MarkerType.Square };

            // The same length rule applies here: channel 2 points are added only while channel 2
            // has rows.
            for (int i = 0; i < LineSeries1.Count; i++)
            {
                series1.Points.Add(new DataPoint(DateTimeAxis.ToDouble(LineSeries1[i].Timestamp), LineSeries1[i].Value));
                // Here the bounds check guards only the channel 2 add, and channel 1 points are
                // still added for every row.
                if (i < LineSeries2.Count)
                    series2.Points.Add(new DataPoint(DateTimeAxis.ToDouble(LineSeries2[i].Timestamp), LineSeries2[i].Value));


            }


            plotModel.Series.Add(series1);
            plotModel.Series.Add(series2);

            // This is the model's only horizontal axis, so both series use it for time; no
            // position is set, so it keeps the DateTimeAxis default.
            plotModel.Axes.Add(new DateTimeAxis { StringFormat = "MM/dd HH:mm" });

            // Both vertical axes span -20 to 80; the right one mirrors the left so values can be
            // read on either side.
            plotModel.Axes.Add(new LinearAxis { Position = AxisPosition.Left,Minimum = -20,  Maximum = 80 });
            plotModel.Axes.Add(new LinearAxis { Position = AxisPosition.Right, Minimum = -20, Maximum = 80 });

            Model = plotModel;
        }

        /// <summary>
        /// Gets the plot model.
        /// </summary>
        /// <value>The plot model.</value>



        public PlotModel Model { get; private set; }
    }
}
