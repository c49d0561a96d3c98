/*
 * Plots two fixed windows of 400 database datapoints as line series on a time axis. Both lists
 * come from one provider: the one queried with 2 is read starting at index 60000, and the one
 * queried with 1 is read from index 0. Timestamp is mapped to hours and Value to Y, and Formatter
 * turns hours back into short clock times.
 */
namespace BelreTec
{
    using LiveCharts;
    using LiveCharts.Configurations;
    using LiveCharts.Wpf;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Linq;

    public partial class Using_DateTime2
    {
        public Using_DateTime2()
        {
            InitializeComponent();

            //DEBUG:
            string currPath = System.Environment.CurrentDirectory; //current directory
            Console.WriteLine("CurrentDicrectory:" + currPath);
            string dbFilePath = @"SampleSQLDatabase07.SQLite";

            // One provider object serves both queries.
            DatabaseProvider dp1 = new DatabaseProvider(currPath + @"\" + dbFilePath);
            List<DatapointValue> listDV = DatapointValue.GetValues(dp1, 2);
            List<DatapointValue> listDVa = DatapointValue.GetValues(dp1, 1);
            Console.WriteLine("listDV:Count:" + listDV.Count);
            Console.WriteLine("listDV2:Count:" + listDVa.Count);

            // The fixed size of 400 requires at least 60400 items in listDV and 400 in listDVa;
            // with fewer, ElementAt throws ArgumentOutOfRangeException.
            DatapointValue[] arrDVdata1quanevel1 = new DatapointValue[400];
            DatapointValue[] arrDVdata1quanevel2 = new DatapointValue[400];

            //nejprve bude použito Timestamp, tedy, datum a čas

            for (int i = 0; i < 400; i++)
            {
                // i runs from 0 to 399, so this copies elements 60000 to 60399.
                arrDVdata1quanevel1[i] = listDV.ElementAt(i + 60000); //rušivý offset pro testování, protože dané záznamy jsou offsetním
                arrDVdata1quanevel2[i] = listDVa.ElementAt(i);

            }

            //setup:
            ChartValues<DatapointValue> cv1Data1Values = new ChartValues<DatapointValue>();
            // These collections hold whole DatapointValue objects, so the mapper below can read
            // both Timestamp and Value.
            cv1Data1Values.AddRange(arrDVdata1quanevel1);

            ChartValues<DatapointValue> cv1Data1Values2 = new ChartValues<DatapointValue>();
            cv1Data1Values2.AddRange(arrDVdata1quanevel2);

            //DEBUG - konec


            var dayConfig = Mappers.Xy<DatapointValue>()
                .X(dayModel => (double)dayModel.Timestamp.Ticks / TimeSpan.FromHours(1).Ticks) //use hours instead of ticks
                .Y(dayModel => dayModel.Value);

            // Every series added here must contain DatapointValue items for the mapper to apply.
            Series = new SeriesCollection(dayConfig);
            // A transparent Fill leaves only the line drawn; the second series keeps the default
            // fill.
            Series.Add(new LineSeries
            {
                Values = cv1Data1Values,
                Fill = Brushes.Transparent
            });
            Series.Add(new LineSeries
            {
                Values = cv1Data1Values2
            });

            // Converts hours back to ticks, e.g. 14.25 becomes 14:15 on the DateTime.MinValue
            // date, and "t" shows only the time part.
            Formatter = value => new DateTime((long)(value * TimeSpan.FromHours(1).Ticks)).ToString("t");

            // Set after both Series and Formatter are assigned.
            DataContext = this;
        }
        
        public Func<double, string> Formatter { get; set; }
        public SeriesCollection Series { get; set; }
    }
}
