/*
 * Numbers weekdays 1 to 7 from Sat, unlike System.DayOfWeek's Sunday = 0.
 */
namespace BelreTec
{
    internal enum Days : byte
    {
        Sun = 2,
        Mon = 3,
        Tue = 4,
        Wed = 5,
        Thu = 6,
        Fri = 7,
        Sat = 1
    }
}
