/*
 * Shows a line series and a column series against a time axis, with the constructor also reading
 * the same database values as the other charts. A mapper turns each DataModel into an X of hours
 * since DateTime.MinValue and a Y of its Value. Formatter reverses that conversion, so the axis
 * can label those hour numbers as clock times.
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

    public partial class Using_DateTime
    {
        public Using_DateTime()
        {
            InitializeComponent();

            //DEBUG:
            string currPath = System.Environment.CurrentDirectory; //current directory
            Console.WriteLine("CurrentDicrectory:" + currPath);
            string dbFilePath = @"SampleSQLDatabase07.SQLite";

            List<DatapointValue> listDV = DatapointValue.GetValues(new DatabaseProvider(currPath + @"\" + dbFilePath), 1);
            Console.WriteLine("listDV:Count:" + listDV.Count);

            double[] arrDVdata1quanevel1 = new double[listDV.Count];

            for (int i = 0; i < listDV.Count; i++)
            {
                arrDVdata1quanevel1[i] = (listDV.ElementAt(i).Value);

            }

            //setup:
            ChartValues<double> cv1Data1Values = new ChartValues<double>();
            cv1Data1Values.AddRange(arrDVdata1quanevel1);


            //DEBUG - konec


            //To handle live data easily, in this case we built a more advanced type
            //take a look at the data class


            
            var dayConfig = Mappers.Xy<DataModel>()
                .X(dayModel => (double)dayModel.DateTime.Ticks / TimeSpan.FromHours(1).Ticks) //use hours instead of ticks
                .Y(dayModel => dayModel.Value);

            // A configuration given to the collection applies to every series added to it, so each
            // series here must hold DataModel items.
            Series = new SeriesCollection(dayConfig);
            Series.Add(new LineSeries
            {
                Values = new ChartValues<DataModel>
                {
                    new DataModel() {DateTime = DateTime.Now, Value = 5},
                    new DataModel() {DateTime = DateTime.Now.AddHours(2), Value = 9}
                },
                Fill = Brushes.Transparent
            });
            // Column points fall at 0, 1 and 2 hours after now, while the line series has points
            // only at 0 and 2. Each DateTime.Now call is evaluated separately, so points with the
            // same offset can differ by a few ticks.
            Series.Add(new ColumnSeries
            {
                Values = new ChartValues<DataModel>
                {
                    new DataModel() {DateTime = DateTime.Now, Value = 4},
                    new DataModel() {DateTime = DateTime.Now.AddHours(1), Value = 6},
                    new DataModel() {DateTime = DateTime.Now.AddHours(2), Value = 8}
                }
            });

            // Inverse of the X mapping: for example, 10.5 becomes 10.5 times the ticks in one
            // hour, which is 0001-01-01 10:30, and "t" prints it as the short time, such as "10:30
            // AM" under en-US.
            Formatter = value => new DateTime((long) (value * TimeSpan.FromHours(1).Ticks)).ToString("t");

            DataContext = this;
        }

        /// <summary>
        /// Takes an X value in hours and returns its axis label.
        /// </summary>
        public Func<double, string> Formatter { get; set; }
        /// <summary>
        /// Holds the mapper passed to it in the constructor.
        /// </summary>
        public SeriesCollection Series { get; set; }
    }
}
