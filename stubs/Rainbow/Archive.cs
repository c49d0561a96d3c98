// Stands in for the RAINBOWWEB object handler: it returns the samples the simulated controller
// recorded for a member (from the device file and from later writes).
namespace RAINBOWWEBLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RAINBOWOBJECTHANDLERSRVLib;

    /// <summary>
    /// Reads archives of the device named by the RAINBOW_DEVICE setting (it has no communication
    /// object). Ids: object-member ids separated by ';'. Returns "time|value" strings joined with
    /// Separator, between the times (empty: open), at least Granularity seconds apart, at most
    /// MaxValues (-1: all).
    /// </summary>
    public class RainbowObjectHandlerClass : RainbowObjectHandler
    {
        public Array ReadArchiveValues(string Ids, string Separator, string StartTime, string EndTime, int Granularity, int Language, int MaxValues)
        {
            Device d = Device.Open(null);
            DateTime start = string.IsNullOrEmpty(StartTime) ? DateTime.MinValue : DateTime.Parse(StartTime), end = string.IsNullOrEmpty(EndTime) ? DateTime.MaxValue : DateTime.Parse(EndTime);
            var values = new List<string>();
            foreach (string id in Ids.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Obj o;
                MemberType m;
                List<Sample> samples = null;
                int state = d.Find(id, -1, out o, out m);
                if (state != 0 || !o.Archives.TryGetValue(m.Desc.MemberId, out samples))
                    throw Device.Error(state == 0 ? 9 : state, id);
                Sample last = null;
                lock (samples)
                    foreach (Sample s in samples)
                        if (s.Time >= start && s.Time <= end && (last == null || (s.Time - last.Time).TotalSeconds >= Granularity))
                        {
                            last = s;
                            values.Add(s.Time.ToString("s") + Separator + Convert.ToString(s.Value, System.Globalization.CultureInfo.InvariantCulture));
                        }
            }
            return values.Take(MaxValues < 0 ? int.MaxValue : MaxValues).ToArray();
        }
    }
}
