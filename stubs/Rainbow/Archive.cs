// Stands in for the RAINBOWOBJECTHANDLERSRV archive server and the RAINBOWWEB object handler:
// they return the samples the simulated controller recorded for a member (from the device file
// and from later writes).
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class RainbowArchiveInfoClass : RainbowArchiveInfo
    {
        internal RainbowArchiveInfoClass(Archive a)
        {
            UpdateMethod = a.Cycle;
            COV = a.Cov;
            StopWhenFull = a.StopWhenFull;
            TimeStart = a.Start;
        }

        public bool UpdateMethod { get; private set; }
        public float COV { get; private set; }
        public bool StopWhenFull { get; private set; }
        public DateTime TimeStart { get; private set; }
    }

    public class RainbowArchiveClass : Bound, RainbowArchive
    {
        volatile bool _busy;

        public event _IRainbowArchiveEvents_ReadValuesStartedEventHandler ReadValuesStarted;
        public event _IRainbowArchiveEvents_ReadValuesProgress2EventHandler ReadValuesProgress2;
        public event _IRainbowArchiveEvents_ReadValuesFinished2EventHandler ReadValuesFinished2;

        internal static Archive Find(Device d, string ObjectId, int MemberId, out Obj o, out MemberType m)
        {
            Archive a = null;
            o = null;
            m = null;
            int state = d == null ? 7 : d.Find(ObjectId, MemberId, out o, out m);
            if (state != 0 || !o.Archives.TryGetValue(m.Desc.MemberId, out a))
                throw Device.Error(state == 0 ? 9 : state, ObjectId);
            return a;
        }

        /// <summary>
        /// Ids: object-member ids separated by any Separator character; empty means every archive.
        /// </summary>
        internal static IEnumerable<Tuple<Obj, MemberType, Archive>> Archives(Device d, string Ids, string Separator)
        {
            if (d == null)
                throw Device.Error(7, Ids);
            if (string.IsNullOrEmpty(Ids))
                return d.Objects.SelectMany(o => o.Archives.Select(a => Tuple.Create(o, o.Member(a.Key), a.Value)));
            var list = new List<Tuple<Obj, MemberType, Archive>>();
            foreach (string id in Ids.Split(Separator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                Obj o;
                MemberType m;
                Archive a = Find(d, id, -1, out o, out m);
                list.Add(Tuple.Create(o, m, a));
            }
            return list;
        }

        /// <summary>
        /// Samples between the times (1900 or earlier: open), at least Granularity seconds apart.
        /// </summary>
        internal static List<Sample> Samples(Archive a, DateTime StartTime, DateTime EndTime, int Granularity)
        {
            var list = new List<Sample>();
            lock (a)
                foreach (Sample s in a.Samples)
                    if ((StartTime.Year <= 1900 || s.Time >= StartTime) && (EndTime.Year <= 1900 || s.Time <= EndTime)
                        && (list.Count == 0 || (s.Time - list[list.Count - 1].Time).TotalSeconds >= Granularity))
                        list.Add(s);
            return list;
        }

        public void Register(string ObjectId, int MemberId, float COV1, float COV2, int AutoStoreCycle)
        {
            Register2(ObjectId, MemberId, AutoStoreCycle > 0, COV1, AutoStoreCycle, false);
        }

        public void Register2(string ObjectId, int MemberId, bool UpdateMethod, float COV, int AutoStoreCycle, bool StopWhenFull)
        {
            Obj o = null;
            MemberType m = null;
            int state = Dev == null ? 7 : Dev.Find(ObjectId, MemberId, out o, out m);
            if (state != 0)
                throw Device.Error(state, ObjectId);
            o.Archives[m.Desc.MemberId] = new Archive { Cycle = UpdateMethod, Cov = COV, StopWhenFull = StopWhenFull, Start = DateTime.Now };
        }

        public string GetConfiguration(string Separator)
        {
            return Dev == null ? string.Empty : string.Join(Separator, Archives(Dev, null, null).Select(a => Device.Id(a.Item1.Type.Info.ObjectType, a.Item1.Uid, a.Item2.Desc.MemberId)));
        }

        public RainbowArchiveInfo GetInfo2(string ObjectId, int MemberId)
        {
            Obj o;
            MemberType m;
            return new RainbowArchiveInfoClass(Find(Dev, ObjectId, MemberId, out o, out m));
        }

        public bool IsBusy()
        {
            return _busy;
        }

        /// <summary>
        /// Per member: ReadValuesStarted, ReadValuesProgress2 per sample, ReadValuesFinished2;
        /// then ReadValuesFinished2 with an empty object id. Result 0 ok, 1 cancelled, else error.
        /// </summary>
        public void ReadValues2(string Ids, string Separator, DateTime StartTime, DateTime EndTime, short Granularity)
        {
            Device d = Dev;
            _busy = true;
            CacheFile.Run(true, () =>
            {
                int total = 0;
                try
                {
                    foreach (Tuple<Obj, MemberType, Archive> a in Archives(d, Ids, Separator).ToList())
                    {
                        string id = a.Item1.Id;
                        int member = a.Item2.Desc.MemberId;
                        List<Sample> samples = Samples(a.Item3, StartTime, EndTime, Granularity);
                        ReadValuesStarted?.Invoke(id, member, StartTime, EndTime, 0, samples.Count);
                        for (int i = 0; i < samples.Count; i++)
                        {
                            object value = samples[i].Value;
                            ReadValuesProgress2?.Invoke(id, member, samples[i].Time, ref value, a.Item3.Samples.IndexOf(samples[i]), i, 1, 0, samples.Count);
                        }
                        total += samples.Count;
                        ReadValuesFinished2?.Invoke(0, string.Empty, id, member, samples.Count, 0);
                    }
                    _busy = false;
                    ReadValuesFinished2?.Invoke(0, string.Empty, string.Empty, -1, total, 0);
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    _busy = false;
                    ReadValuesFinished2?.Invoke(e.ErrorCode, e.Message, string.Empty, -1, total, (short)e.ErrorCode);
                }
            });
        }
    }
}

namespace RAINBOWWEBLib
{
    using System;
    using System.Linq;
    using RAINBOWOBJECTHANDLERSRVLib;

    /// <summary>
    /// Reads archives of the device named by the RAINBOW_DEVICE setting (it has no communication
    /// object); returns "time|value" strings joined with Separator, at most MaxValues (-1: all).
    /// </summary>
    public class RainbowObjectHandlerClass : RainbowObjectHandler
    {
        public Array ReadArchiveValues(string Ids, string Separator, string StartTime, string EndTime, int Granularity, int Language, int MaxValues)
        {
            Device d = Device.Open(null);
            DateTime start = string.IsNullOrEmpty(StartTime) ? DateTime.MinValue : DateTime.Parse(StartTime), end = string.IsNullOrEmpty(EndTime) ? DateTime.MinValue : DateTime.Parse(EndTime);
            return RainbowArchiveClass.Archives(d, Ids, ";")
                .SelectMany(a => RainbowArchiveClass.Samples(a.Item3, start, end, Granularity))
                .Take(MaxValues < 0 ? int.MaxValue : MaxValues)
                .Select(s => s.Time.ToString("s") + Separator + Convert.ToString(s.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
