/*
 * Holds one reading as a settable date-time and double value pair.
 */
using System;

namespace BelreTec
{
    public class DataModel
    {
        public DateTime DateTime { get; set; }
        public double Value { get; set; }

        public DataModel()
        {
        }
    }
}
