/*
 * Builds a chart window whose constructor first reads datapoints from an SQLite file in the
 * working directory and copies their values into a ChartValues collection. It then fills
 * SeriesCollection with four hard-coded line series, sets the month labels and a currency
 * formatter, and sets DataContext last, after all three public properties hold their values.
 */
namespace BelreTec
{
    using LiveCharts;
    using LiveCharts.Configurations;
    using LiveCharts.Defaults;
    using LiveCharts.Definitions.Series;
    using LiveCharts.Helpers;
    using LiveCharts.Wpf;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    public partial class BaseChart1
    {
        public BaseChart1()
        {
            InitializeComponent();

            //DEBUG:
            string currPath = System.Environment.CurrentDirectory; //current directory
            Console.WriteLine("CurrentDicrectory:" + currPath);
            string dbFilePath = @"SampleSQLDatabase07.SQLite";

            // The path is the process's current directory joined to a fixed file name with a
            // backslash, so the file is looked up wherever the program was started from, which is
            // not necessarily the executable's folder.
            List<DatapointValue> listDV = DatapointValue.GetValues(new DatabaseProvider(currPath + @"\" + dbFilePath), 1);
            Console.WriteLine("listDV:Count:" + listDV.Count);

            // Sized from the query result; an empty result gives a zero-length array and the copy
            // loop does not run.
            double[] arrDVdata1quanevel1 = new double[listDV.Count];

            for (int i = 0; i < listDV.Count; i++)
            {
                // Only the Value of each datapoint is kept; its timestamp is dropped here.
                arrDVdata1quanevel1[i] = (listDV.ElementAt(i).Value);

            }

            //setup:
            ChartValues<double> cv1Data1Values = new ChartValues<double>();
            // AddRange copies every element, so this collection ends with listDV.Count numbers.
            cv1Data1Values.AddRange(arrDVdata1quanevel1);


            //DEBUG - konec



            SeriesCollection = new SeriesCollection
            {

                new LineSeries
                {
                    // Each of the first three series has five points, one for each entry in
                    // Labels.
                    Title = "Series 1",
                    Values = new ChartValues<double> { 4, 6, 5, 2, 4 }
                },
                new LineSeries
                {
                    Title = "Series 2",
                    Values = new ChartValues<double> { 6, 7, 3, 4, 6 },
                    PointGeometry = null
                },
                new LineSeries
                {
                    Title = "Series 3",
                    Values = new ChartValues<double> { 4, 2, 7, 2, 7 },
                    PointGeometry = DefaultGeometries.Square,
                    PointGeometrySize = 15
                },
            };

            //adding series will update and animate the chart automatically
            SeriesCollection.Add(new LineSeries
            {
                Title = "Series 4",
                Values = new ChartValues<double> { 5, 3, 2, 4 },
                LineSmoothness = 0, //0: straight lines, 1: really smooth lines
                PointGeometry =
                    Geometry.Parse(
                        "m 25 70.36218 20 -28 -20 22 -8 -6 z"), //use a Path data string as point shape
                PointGeometrySize = 50,
                PointForeground = Brushes.Gray
            });

            //also adding values updates and animates the chart automatically
            SeriesCollection[3].Values.Add(5d);

            // Five labels for five points; series 4 reaches five points only after the Add(5d)
            // above.
            Labels = new[] { "Jan", "Feb", "Mar", "Apr", "May" };
            // The "C" format string renders a number as currency in the current culture, e.g. 4
            // becomes "$4.00" under en-US.
            YFormatter = value => value.ToString("C");

            // Set after every property is assigned, so anything reading from the DataContext at
            // that moment already sees the filled values.
            DataContext = this;
        }

        /// <summary>
        /// Replaced as a whole only in the constructor; later series and value additions change
        /// this same instance.
        /// </summary>
        public SeriesCollection SeriesCollection { get; set; }
        /// <summary>
        /// Category names for the X axis, matched to point positions by index.
        /// </summary>
        public string[] Labels { get; set; }
        /// <summary>
        /// Turns a Y value into its axis text.
        /// </summary>
        public Func<double, string> YFormatter { get; set; }
    }
}
