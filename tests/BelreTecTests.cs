/*
 * Checks the archive database layer and the archive chart against SQLite files made fresh in a
 * temporary directory. Each test instance creates its own directory and makes it the current one,
 * so relative paths such as the icon folder land there, and Dispose restores the old directory
 * before deleting it. Datapoints are inserted first and their values after, through AddValue, and
 * then the reads or the chart model are checked against exact numbers.
 */
using System;
using System.IO;
using System.Linq;
using BelreTec;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using Xunit;

namespace Tests
{
    public class BelreTecTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp path, so each test instance works in a directory of its
        /// own.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// The current directory at construction, kept so Dispose can put it back.
        /// </summary>
        readonly string cwd = Environment.CurrentDirectory;

        public BelreTecTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            // Restoring first moves the process out of the directory, which Windows will not
            // delete while it is the current one.
            Environment.CurrentDirectory = cwd;
            Directory.Delete(dir, true);
        }

        static void AddValue(DatabaseProvider db, int idDp, DateTime time, double value, ArchiveValueStatusEnum state)
        {
            // Every value gets type TT_VALUE and sequence number 7, which the time-order test
            // checks on the way back; only time, value and state vary.
            new DatapointValue { Timestamp = time, Value = value, Type = ArchiveValueTypeEnum.TT_VALUE, State = state, SequenceNumber = 7 }.Insert(db, idDp);
        }

        [Fact]
        public void ArchiveChartPlotsGoodValuesOfEachDatapointAsSteps()
        {
            // Relative to the current directory, so the icon folder is made inside the test
            // directory and filled from the one beside the test binaries.
            Directory.CreateDirectory("Icons");
            foreach (var icon in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons")))
                File.Copy(icon, Path.Combine(dir, "Icons", Path.GetFileName(icon)));
            var db = new DatabaseProvider(Path.Combine(dir, "SQL_Tellania_Sprint2.SQLite"));
            var t = new DateTime(2017, 1, 23);
            for (int id = 1; id <= 16; id++)
            {
                // Inserted in loop order, so the datapoints get ids 1 to 16 and each value below
                // goes to the datapoint whose id matches the loop counter.
                new ArchiveDatapoint().InsertM2(db, 0);
                AddValue(db, id, t, id, ArchiveValueStatusEnum.GOOD);
                // The LogFAIL value 99 at the middle hour never shows in the asserted points: the
                // first series steps straight from its first good value to its second.
                AddValue(db, id, t.AddHours(1), 99, ArchiveValueStatusEnum.LogFAIL);
                AddValue(db, id, t.AddHours(2), id + 1, ArchiveValueStatusEnum.GOOD);
            }

            var model = new SimpleDemo.MainViewModel4().Model01;

            Assert.Equal(11, model.Series.Count);
            var actual = (LineSeries)model.Series[0];
            double x0 = DateTimeAxis.ToDouble(t), x2 = DateTimeAxis.ToDouble(t.AddHours(2)), end = DateTimeAxis.ToDouble(new DateTime(2017, 3, 10));
            // Four points make one step: 6 from the first time, held flat to the third hour, then
            // a vertical jump to 7 that is held to the end; 6 and 7 are datapoint 6's two good
            // values.
            Assert.Equal(new[] { (x0, 6.0), (x2, 6.0), (x2, 7.0), (end, 7.0) }, actual.Points.Select(p => (p.X, p.Y)));
            // Series 1 to 5 end at a datapoint's second good value, which is id + 1, so 2, 3, 8,
            // 14 and 13 belong to datapoints 1, 2, 7, 13 and 12 in that order.
            Assert.Equal(new[] { 2.0, 3, 8, 14, 13 }, model.Series.Take(6).Skip(1).Select(s => ((LineSeries)s).Points.Last().Y));
            // The last five series each hold four points, all at 0.
            Assert.All(model.Series.Skip(6), s => Assert.Equal(new[] { 0.0, 0, 0, 0 }, ((LineSeries)s).Points.Select(p => p.Y)));
            Assert.Equal(10, model.Axes.Count);
            Assert.Equal(7, model.Annotations.OfType<ImageAnnotation>().Count());
        }

        [Fact]
        public void GetValuesReadsOneDatapointsRowsInTimeOrder()
        {
            var db = new DatabaseProvider(Path.Combine(dir, "a.SQLite"));
            var t = new DateTime(2017, 2, 1, 12, 30, 0);
            AddValue(db, 3, t.AddMinutes(5), 2.5, ArchiveValueStatusEnum.LogSTOP);
            AddValue(db, 4, t, 9, ArchiveValueStatusEnum.GOOD);
            AddValue(db, 3, t, 1.5, ArchiveValueStatusEnum.GOOD);

            var values = DatapointValue.GetValues(db, 3);

            // Datapoint 4's row is left out, and datapoint 3's two rows come back by timestamp
            // although the later one was inserted first.
            Assert.Equal(new[] { t, t.AddMinutes(5) }, values.Select(v => v.Timestamp));
            Assert.Equal(new[] { (1.5, ArchiveValueStatusEnum.GOOD), (2.5, ArchiveValueStatusEnum.LogSTOP) }, values.Select(v => (v.Value, v.State)));
            Assert.All(values, v => Assert.Equal((ArchiveValueTypeEnum.TT_VALUE, 7u), (v.Type, v.SequenceNumber)));
        }

        [Fact]
        public void GetValuesRejectsAStateOutsideTheArchiveStates()
        {
            var db = new DatabaseProvider(Path.Combine(dir, "a.SQLite"));
            AddValue(db, 3, DateTime.Today, 1, ArchiveValueStatusEnum.GOOD);
            // Goes around DatapointValue.Insert and writes 5 straight into the State column of
            // every Value row.
            using (var cmd = new System.Data.SQLite.SQLiteCommand("UPDATE Value SET State = @s", db.Connection))
            {
                cmd.Parameters.AddWithValue("@s", 5);
                cmd.ExecuteNonQuery();
            }

            Assert.Throws<ArgumentException>(() => DatapointValue.GetValues(db, 3));
        }

        [Fact]
        public void NewFileGetsTheSchemaThatDatapointsAreReadWith()
        {
            string file = Path.Combine(dir, "new.SQLite");
            var db = new DatabaseProvider(file);
            var adp = new ArchiveDatapoint { ObjectMemberId = "0x2302 0x58BC 0x100", Description = "T1", Dimension = "°C", COV = 0.5f, AutoStoreCycle = 86400 };
            adp.InsertM2(db, 0);
            // Disposing and opening the same file again makes the read below go through a second
            // provider on that file.
            db.Dispose();
            db = new DatabaseProvider(file);

            var read = ArchiveDatapoint.GetAll(db).Single();

            Assert.True(File.Exists(file));
            // The member id written as 0x58BC and 0x100 reads back padded to eight and four hex
            // digits; the id is 1, being the first datapoint in a new file.
            Assert.Equal((1, "0x2302 0x000058BC 0x0100", "T1", "°C", 0.5f, 86400u), (read.Id, read.ObjectMemberId, read.Description, read.Dimension, read.COV, read.AutoStoreCycle));
            Assert.Equal(0, DatapointValue.CountOfValues(db, read.Id));
        }
    }
}
