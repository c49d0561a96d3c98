/*
 * Packs and unpacks 32-bit date, time and week values that hold one field per byte, where 255 in a
 * field means any value and uint.MaxValue means every field is a wildcard. The nested Date, Time
 * and Week classes own the bit layout, and DayOfWeek maps codes 1 (Monday) to 7 (Sunday) to and
 * from System.DayOfWeek. CheckDate, CheckDateRange and CheckWeek test a DateTime against these
 * patterns field by field. The GetBACnet methods render the values with the current culture and
 * Strings texts, and the Fill methods build ListItem lists whose values are the same codes. A
 * further group converts local times to and from seconds since 1970 UTC.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;

#region BACnetPdu
namespace RainbowData
{
    #region Time/Date Value Conversion

    public static partial class TimeConvert
    {
        /// <summary>
        /// Packs hour, minute, second and hundredths, where hundredths are milliseconds divided by
        /// 10, so 12:00:00.999 stores 99.
        /// </summary>
        public static uint ToTimeBN(this DateTime time) //extension
        {
            return TimeConvert.Time.Get(time);
        }
        /// <summary>
        /// Passes false for the wildcard flag, so the high byte always carries the real weekday
        /// computed from the date.
        /// </summary>
        public static uint ToDateBN(this DateTime date) //extension
        {
            return TimeConvert.Date.Get(date, false);
        }
        /// <summary>
        /// Year bytes are offsets from 1900, and hundredths are multiplied by 10 back to
        /// milliseconds, so 45 becomes 450 ms. Only a whole wildcard value maps to
        /// DateTime.MaxValue. Every other field must hold a real value, because a single 255 field,
        /// day 32 or month 13 or 14 makes the DateTime constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime Build(uint uTime, uint uDate)
        {
            if (uTime == uint.MaxValue || uDate == uint.MaxValue)
                return DateTime.MaxValue;
            TimeConvert.Time time = new TimeConvert.Time(uTime);
            TimeConvert.Date date = new TimeConvert.Date(uDate);

            return new DateTime(date.Year + 1900, date.Month, date.Day,
                                time.Hour, time.Minute, time.Second, time.CentiMilliSecond * 10);
        }

        #region Date

        /// <summary>
        /// Returns true when dt matches the pattern in every field that is not 255. Month 13
        /// accepts odd months and 14 even months. Day 32 accepts only the last day of the month,
        /// and the weekday is compared with codes 1 (Monday) to 7 (Sunday). For example, wildcard
        /// year and month with day 32 and weekday 5 match only a Friday that ends its month.
        /// </summary>
        public static bool CheckDate(TimeConvert.Date date, System.DateTime dt)
        {
            // WC has already been checked.
            
            int iYear = dt.Year;
            int iMonth = dt.Month;
            int iDay = dt.Day;
            System.DayOfWeek dow = dt.DayOfWeek;

            // YearFull adds 1900 to the stored offset, so a year byte of 124 matches dt.Year 2024.
            if (date.IsValidYear() && iYear != date.YearFull)
                return false;

            if (date.IsValidMonth())
            {
                switch (date.Month)
                {
                    case 13: // odd
                        if ((iMonth & 0x01) == 0x00)
                            return false;
                        break;
                    case 14: // even
                        if ((iMonth & 0x01) > 0x00)
                            return false;
                        break;
                    default:
                        if (date.Month != iMonth)
                            return false;
                        break;
                }
            }
            if(date.IsValidDay())
            {
                // Day 32 needs a concrete month length, so it takes the pattern's year and month
                // when they are set and dt's own otherwise. With both as wildcards, 2024-02-29
                // gives DaysInMonth(2024, 2) = 29 and matches.
                if(date.Day == 32) // Last day of month
                {
                    int iCurrYear = date.IsValidYear() ? date.YearFull : iYear;
                    int iCurrMonth = date.IsValidMonth() ? date.Month : iMonth;
                    // Month 13 or 14 names a set of months rather than one month, so there is no
                    // single last day and every dt is rejected.
                    if(iCurrMonth > 12)
                        return false; // Can't be last day of a non-monthly month
                    int nDays = DateTime.DaysInMonth(iCurrYear, iCurrMonth);
                    if (iDay != nDays)
                        return false;
                }
                else if (iDay != date.Day) // valid Day Number
                    return false;
            }
            if (date.IsValidDayOfWeek())
            {
                // Compare returns the difference of the two 1 to 7 codes, so zero means the same
                // weekday.
                if (TimeConvert.DayOfWeek.Compare(date.DayOfWeek, dow) != 0)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true when dt lies between start pattern date1 and end pattern date2, testing
        /// year, month, day and weekday in that order. Fields holding 255 are ignored. bCheck1 and
        /// bCheck2 record whether each bound still constrains dt; once dt is strictly after the
        /// start, or before the end, in a coarser field, that bound's finer fields are skipped.
        /// Example: start 2023-11-10, end 2024-02-05, dt 2024-01-20. Year 2024 is after 2023, which
        /// drops the start bound, and month 1 is before 2, which drops the end bound, so the result
        /// is true.
        /// </summary>
        public static bool CheckDateRange(TimeConvert.Date date1, TimeConvert.Date date2, System.DateTime dt)
        {
            // WC has been checked already
            int iYear = dt.Year;
            int iMonth = dt.Month;
            int iDay = dt.Day;
            System.DayOfWeek dow = dt.DayOfWeek;

            bool bCheck1 = true;
            bool bCheck2 = true;

            #region Year (Rule 4)

            // An equal year keeps the start bound active for the finer fields, while a later year
            // satisfies it outright; the end bound below mirrors this.
            if (date1.IsValidYear()) // Not WC
            {
                // not before
                if (iYear < date1.YearFull)
                    return false;
                if (iYear > date1.YearFull) // remove from checks
                    bCheck1 = false;
            }
            if (date2.IsValidYear()) // Not WC
            {
                // not after
                if (iYear > date2.YearFull)
                    return false;
                if (iYear < date2.YearFull) // remove from checks
                    bCheck2 = false;
            }

            #endregion

            #region Month

            // Codes 13 and 14 only filter by parity and leave the bound active for the day and
            // weekday checks.
            if (date1.IsValidMonth() && bCheck1)
            {
                switch (date1.Month)
                {
                    case 13: // odd
                        if ((iMonth & 0x01) == 0x00) // even month is not in range
                            return false;
                        break;
                    case 14:// even
                        if ((iMonth & 0x01) == 0x01) // odd month is not in range
                            return false;
                        break;
                    default:
                        // A wildcard start year with a start month after the end month wraps past
                        // December. With start 11 and end 2, months 12 and 1 drop both bounds.
                        // Month 11 keeps only the start bound, and month 2 keeps only the end
                        // bound, because the end block clears bCheck1. Months 3 to 10 are
                        // rejected.
                        if (!date1.IsValidYear() && (date1.Month > date2.Month)) // wrap around
                        {                            
                            if (iMonth > date1.Month && iMonth <= 12)
                                bCheck1 = false;
                            else if (iMonth < date2.Month)
                                bCheck1 = false;
                            else if (iMonth != date1.Month && iMonth != date2.Month)
                                return false;

                            // Only a month equal to the end month keeps the end bound's day check.
                            if (iMonth != date2.Month)
                                bCheck2 = false;
                        }
                        else
                        {
                            // Without wrapping, an earlier month is out of range and a later one
                            // satisfies the start bound; for example, start month 3 with dt in May
                            // leaves only the end bound to check.
                            if (iMonth < date1.Month)
                                return false;
                            if (iMonth > date1.Month)
                                bCheck1 = false;
                        }
                        break;
                }
            }
            if (date2.IsValidMonth() && bCheck2)
            {
                switch (date2.Month)
                {
                    case 13: // odd
                        if ((iMonth & 0x01) == 0x00) // even month is not in range
                            return false;
                        break;
                    case 14:// even
                        if ((iMonth & 0x01) == 0x01) // odd month is not in range
                            return false;
                        break;
                    default:
                        // When dt is in the end month of a wrapped range, the start bound no
                        // longer applies, so bCheck1 is cleared and only the end day and weekday
                        // are compared.
                        if (!date1.IsValidYear() && (date1.Month > date2.Month)) // wrap around
                        {
                            if (iMonth < date2.Month)
                                bCheck2 = false;
                            else if (iMonth > date2.Month)
                                bCheck2 = false;

                            if (iMonth == date2.Month)
                                bCheck1 = false;
                        }
                        else
                        {
                            // A month after the end month is out of range, and an earlier one
                            // satisfies the end bound.
                            if (iMonth > date2.Month)
                                return false;
                            if (iMonth < date2.Month)
                                bCheck2 = false;
                        }
                        break;
                }
            }

            #endregion

            #region Day

            if (date1.IsValidDay() && bCheck1)
            {
                // Start day 32 requires dt's day to be at least the last day of the relevant
                // month, which here means exactly that day. Month 13 or 14 as that month rejects
                // dt.
                if(date1.Day == 32) // Last day of Month
                {
                    int iDate1Year = date1.IsValidYear() ? date1.YearFull : iYear;
                    int iDate1Month = date1.IsValidMonth() ? date1.Month : iMonth;
                    if(iDate1Month > 12)
                        return false; // can't be last day of a non-monthly month
                    int nDays1 = DateTime.DaysInMonth(iDate1Year, iDate1Month);

                    if (iDay < nDays1)   // incorrect, return false
                        return false;
                }
                else
                {
                    // A plain start day only needs dt's day to be at least that day. The start
                    // bound is then cleared even when the days are equal, so the start weekday is
                    // compared only when the start day is a wildcard or 32.
                    if (iDay < date1.Day) // incorrect, return false
                        return false;
                    bCheck1 = false;
                }
            }
            if (date2.IsValidDay() && bCheck2)
            {
                if (date2.Day == 32) // Last day of Month
                {
                    int iDate2Year = date2.IsValidYear() ? date2.YearFull : iYear;
                    int iDate2Month = date2.IsValidMonth() ? date2.Month : iMonth;
                    if(iDate2Month > 12)
                        return false; // can't be last day of a non-monthly month
                    int nDays2 = DateTime.DaysInMonth(iDate2Year, iDate2Month);

                    // End day 32 lets any day up to the month's last day pass and keeps the end
                    // bound active for the weekday check.
                    if (iDay > nDays2) // incorrect, return false
                        return false;
                }
                else
                {
                    // A plain end day needs dt's day to be at most that day and then clears the
                    // end bound, as on the start side.
                    if (iDay > date2.Day) // incorrect, return false
                        return false;
                    bCheck2 = false;
                }
            }

            #endregion

            #region DayOfWeek

            if (date1.IsValidDayOfWeek() && bCheck1)
            {
                // The start code minus dt's code is positive when dt's weekday comes earlier in
                // the Monday to Sunday order, so a Wednesday start (3) rejects a Monday, because 3
                // − 1 = 2.
                if (TimeConvert.DayOfWeek.Compare(date1.DayOfWeek, dow) > 0) // wrong DayOfWeek
                    return false;
            }
            if (date2.IsValidDayOfWeek() && bCheck2)
            {
                // A negative result means dt's weekday falls after the end weekday, so an end code
                // of 7 (Sunday) never rejects.
                if (TimeConvert.DayOfWeek.Compare(date2.DayOfWeek, dow) < 0) // wrong DayOfWeek
                    return false;
            }

            #endregion

            return true;
        }

        #endregion

        #region Week

        /// <summary>
        /// Matches dt against a month, week-of-month and weekday pattern, where 255 skips the month
        /// or weekday check. Week of month must be 1 to 6 or 255; any other value, including 0,
        /// rejects every date.
        /// </summary>
        public static bool CheckWeek(TimeConvert.Week week, System.DateTime dt)
        {
            int iYear = dt.Year;
            int iMonth = dt.Month;
            int iDay = dt.Day;
            System.DayOfWeek dow = dt.DayOfWeek;

            #region Month

            // Month codes follow CheckDate: 13 matches odd months and 14 matches even months.
            if (week.IsValidMonth())
            {
                switch (week.Month)
                {
                    case 13: // odd
                        if ((iMonth & 0x01) == 0x00)
                            return false;
                        break;
                    case 14: // even
                        if ((iMonth & 0x01) > 0x00)
                            return false;
                        break;
                    default:
                        if (week.Month != iMonth)
                            return false;
                        break;
                }
            }
            #endregion
            #region Week of Month

            switch (week.WeekOfMonth)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    {
                        // Weeks 1 to 5 are seven-day blocks counted from the 1st, not calendar
                        // weeks. Week 2 covers days 8 to 14, and week 5 covers 29 to 35, so it
                        // only ever holds days 29 to 31.
                        int iFirst = 1 + ((week.WeekOfMonth-1) * 7);
                        int iLast = iFirst + 6;
                        if (iDay < iFirst || iDay > iLast)
                            return false;
                    }
                    break;
                case 6: // last week of month
                    {
                        if (iMonth > 12)
                            return false; // last week of a non-monthly month

                        int nLastDay = DateTime.DaysInMonth(iYear, iMonth);
                        DateTime dtLast = new DateTime(iYear, iMonth, nLastDay);
                        int dayofweekLast = TimeConvert.DayOfWeek.Get(dtLast.DayOfWeek);
                        // iFirst is the Monday of the calendar week holding the last day. If dt's
                        // weekday comes after the last day's weekday, that weekday is missing from
                        // the partial week, so the window moves back seven days, and the net
                        // effect is the last seven days of the month. For example, January 2024
                        // ends on Wednesday the 31st, so iFirst = 29; a Thursday gives 4 > 3 and
                        // iFirst = 22, which accepts the 25th but not the 18th.
                        int iFirst = nLastDay - (dayofweekLast-1);
                        int dayofweek = TimeConvert.DayOfWeek.Get(dow);
                        if (dayofweekLast < dayofweek) // descrease first day
                            iFirst -= 7;
                        if (iDay < iFirst || iDay > nLastDay)
                            return false;
                    }
                    break;
                case 255: // any week
                    break;
                default:
                    return false;
            }

            #endregion
            #region DayOfWeek

            if (week.IsValidDayOfWeek()) // Not WC
            {
                if (TimeConvert.DayOfWeek.Compare(week.DayOfWeek, dow) != 0)
                    return false;
            }

            #endregion
            
            return true;
        }

        #endregion
        #region From BACnet Time and Date Value

        /// <summary>
        /// Shows each of hour, minute and second as two digits or the wildcard text; hundredths are
        /// not shown. For example, hour 7, minute 255 and second 5 render as 07, the wildcard and
        /// 05, joined by colons.
        /// </summary>
        public static string GetBACnetTime(uint uTime)
        {
            if (uTime == uint.MaxValue)
                return Strings.BACnetWildcard;


            TimeConvert.Time time = new TimeConvert.Time(uTime);

            string format = "HH:mm:ss";

            format = format.Replace("HH", time.IsValidHour() ? time.Hour.ToString("D02") : Strings.BACnetWildcard);
            format = format.Replace("mm", time.IsValidMinute() ? time.Minute.ToString("D02") : Strings.BACnetWildcard);
            format = format.Replace("ss", time.IsValidSecond() ? time.Second.ToString("D02") : Strings.BACnetWildcard);

            return format;
        }
        /// <summary>
        /// Uses the current culture's short date pattern, prefixed by the shortest day name or the
        /// wildcard and a comma. The day placeholder gets the two-digit day, or Strings.BACnetDay
        /// for codes above 31; the month placeholder gets the CreateMonth text; and yyyy gets the
        /// four-digit year. A field holding 255 falls back to the wildcard text.
        /// </summary>
        public static string GetBACnetDate(uint uDate, bool bFullMonth = false)
        {
            if (uDate == uint.MaxValue)
                return Strings.BACnetWildcard;

            TimeConvert.Date date = new TimeConvert.Date(uDate);
            CultureInfo culture = CultureInfo.CurrentCulture;
            DateTimeFormatInfo dtf = culture.DateTimeFormat;

            // A 255 weekday casts to an undefined System.DayOfWeek, but the value is only passed
            // to GetShortestDayName when the field is valid.
            System.DayOfWeek sysDow = date.DayOfWeekSystem;
            string strDow = date.IsValidDayOfWeek() ? dtf.GetShortestDayName(sysDow) : Strings.BACnetWildcard;

            string format = dtf.ShortDatePattern;           

            string strDay = date.IsValidDay() ? (date.Day > 31 ? Strings.BACnetDay : date.Day.ToString("D02")) : Strings.BACnetWildcard;
            // strDay is always formatted with D02, so a pattern using a single d still receives a
            // two-digit day.
            format = format.Replace(format.Contains("dd") ? "dd" : "d", strDay);
            
            string strMon = CreateMonth(date.Month, dtf, bFullMonth);
            format = format.Replace(format.Contains("MM") ? "MM" : "M", strMon);

            format = format.Replace("yyyy", date.IsValidYear() ? date.YearFull.ToString("D04") : Strings.BACnetWildcard);

            string str = strDow + ',' + format;

            return str;
        }
        /// <summary>
        /// Joins week text, day name and month text with commas. The week text is entry WeekOfMonth
        /// − 1 of the comma-separated Strings.BACnetWeekShort, so code 1 takes the first entry.
        /// Code 0, 255, or a code beyond the list's length shows the wildcard instead.
        /// </summary>
        public static string GetBACnetWeek(uint uWeek, bool bFullMonth = false)
        {
            if (uWeek == uint.MaxValue)
                return Strings.BACnetWildcard;

            string[] astrWeek = Strings.BACnetWeekShort.Split(',');

            TimeConvert.Week week = new TimeConvert.Week(uWeek);
            CultureInfo culture = CultureInfo.CurrentCulture;
            DateTimeFormatInfo dtf = culture.DateTimeFormat;

            System.DayOfWeek sysDow = week.DayOfWeekSystem;
            string strDow = week.IsValidDayOfWeek() ? dtf.GetShortestDayName(sysDow) : Strings.BACnetWildcard;

            string strWoM = Strings.BACnetWildcard;
            if (week.IsValidWeekOfMonth() && week.WeekOfMonth > 0 && week.WeekOfMonth <= astrWeek.Length)
                strWoM = astrWeek[week.WeekOfMonth - 1];

            string strMon = CreateMonth(week.Month, dtf, bFullMonth);

            string format = strWoM + ',' + strDow + ',' + strMon;

            return format;
        }

        /// <summary>
        /// When bHasWC is true, the index equals the month code. Index 0 is the wildcard, 1 to 12
        /// are the culture's month names, and the Strings.BACnetMonth entries follow as codes 13
        /// onward. Only the first 12 MonthNames are read because that array also has a thirteenth
        /// entry.
        /// </summary>
        static string[] CreateMonthList(DateTimeFormatInfo dtf, bool bFullMonth, bool bHasWC)
        {
            List<string> lstString = new List<string>(15);

            if (bHasWC)
                lstString.Add(Strings.BACnetWildcard);

            string[] astrMonthPattern = dtf.MonthNames; // MonthNames
            for (int i = 0; i < 12; i++)
            {
                string strCurrMonth = astrMonthPattern[i];
                // Names longer than three characters are cut unless bFullMonth is set, so
                // September becomes Sep. Shorter names are kept as they are because Substring(0,
                // 3) would throw on them.
                lstString.Add((bFullMonth || strCurrMonth.Length <= 3) ? strCurrMonth : strCurrMonth.Substring(0, 3));
            }
            lstString.AddRange(Strings.BACnetMonth.Split(',')); // BACnet special month
            string[] astrMonth =  lstString.ToArray();
            return astrMonth;
        }
        /// <summary>
        /// Rebuilds the wildcard-first list on each call. Code 3 yields the third month name, and
        /// any code past the end of the list, including 255, yields the wildcard at index 0.
        /// </summary>
        static string CreateMonth(byte byMon, DateTimeFormatInfo dtf, bool bFullMonth)
        {
            string[] astrMonth = CreateMonthList(dtf, bFullMonth, true);

            string strMon = astrMonth[byMon < astrMonth.Length ? byMon : 0];
            return strMon;

        }

        #endregion
        #region Fill ComboBox

        // DayOfWeek
        public static List<ListItem> FillDow(DateTimeFormatInfo dtf, bool bHasWC)
        {
            // Item values are the packed weekday codes, 1 for Monday to 7 for Sunday, plus 255 for
            // the wildcard, so a selected value can be stored in Date or Week directly.
            var items = new List<ListItem>();

            if (bHasWC)
                items.Add(new ListItem((byte)255, Strings.BACnetWildcard));

            items.Add(new ListItem((byte)1, dtf.GetShortestDayName(System.DayOfWeek.Monday)));
            items.Add(new ListItem((byte)2, dtf.GetShortestDayName(System.DayOfWeek.Tuesday)));
            items.Add(new ListItem((byte)3, dtf.GetShortestDayName(System.DayOfWeek.Wednesday)));
            items.Add(new ListItem((byte)4, dtf.GetShortestDayName(System.DayOfWeek.Thursday)));
            items.Add(new ListItem((byte)5, dtf.GetShortestDayName(System.DayOfWeek.Friday)));
            items.Add(new ListItem((byte)6, dtf.GetShortestDayName(System.DayOfWeek.Saturday)));
            items.Add(new ListItem((byte)7, dtf.GetShortestDayName(System.DayOfWeek.Sunday)));
            return items;
        }
        public static List<ListItem> FillFullDow(DateTimeFormatInfo dtf, bool bHasWC)
        {
            var items = new List<ListItem>();

            if (bHasWC)
                items.Add(new ListItem((byte)255, Strings.BACnetWildcard));

            // DayNames starts at Sunday, so index 0 goes last with code 7, while indexes 1 to 6
            // keep their own codes.
            string[] astrDay = dtf.DayNames;

            items.Add(new ListItem((byte)1, astrDay[1]));
            items.Add(new ListItem((byte)2, astrDay[2]));
            items.Add(new ListItem((byte)3, astrDay[3]));
            items.Add(new ListItem((byte)4, astrDay[4]));
            items.Add(new ListItem((byte)5, astrDay[5]));
            items.Add(new ListItem((byte)6, astrDay[6]));
            items.Add(new ListItem((byte)7, astrDay[0]));
            return items;
        }

        // Time
        public static List<ListItem> FillHour(bool bHasWC)
        {
            var items = new List<ListItem>();

            if (bHasWC)
                items.Add(new ListItem((byte)255, Strings.BACnetWildcard));

            // Values are the raw field codes 0 to 23. The {0,2:D} format right-aligns to width two
            // with a space, so 5 shows as " 5" and not 05.
            for (byte i = 0; i < 24; i++)
                items.Add(new ListItem(i, string.Format("{0,2:D}", i)));
            return items;
        }
        public static List<ListItem> FillMinute(bool bHasWC)
        {
            var items = new List<ListItem>();

            if (bHasWC)
                items.Add(new ListItem((byte)255, Strings.BACnetWildcard));

            for (byte i = 0; i < 60; i++)
                items.Add(new ListItem(i, string.Format("{0,2:D}", i)));
            return items;
        }
        public static List<ListItem> FillSeconds(bool bHasWC)
        {
            var items = new List<ListItem>();

            if (bHasWC)
                items.Add(new ListItem((byte)255, Strings.BACnetWildcard));

            for (byte i = 0; i < 60; i++)
                items.Add(new ListItem(i, string.Format("{0,2:D}", i)));
            return items;
        }

        // Date
        public static List<ListItem> FillDay(bool bHasWC)
        {
            var items = new List<ListItem>();

            if (bHasWC)
                items.Add(new ListItem((byte)255, Strings.BACnetWildcard));

            for (byte i = 1; i <= 31; i++)
                items.Add(new ListItem(i, string.Format("{0,2:D}", i)));
            // Code 32 after days 1 to 31 is the last-day-of-month code, which CheckDate and
            // CheckDateRange resolve per month.
            items.Add(new ListItem((byte)32, Strings.BACnetDay));
            return items;
        }
        public static List<ListItem> FillMonth(DateTimeFormatInfo dtf, bool bFullMonth, bool bHasWC)
        {
            var items = new List<ListItem>();

            string[] astrMonth = CreateMonthList(dtf, bFullMonth, bHasWC);

            // With the wildcard, the list index already equals the code, so index 0 is stored as
            // 255. Without it, the list starts at January and every index shifts by one. Both
            // paths give January code 1 and the first Strings.BACnetMonth entry code 13.
            if (bHasWC)
            {
                items.Add(new ListItem((byte)255, astrMonth[0]));
                for (int i = 1; i < astrMonth.Length; i++)
                    items.Add(new ListItem((byte)i, astrMonth[i]));
            }
            else
            {
                for (int i = 0; i < astrMonth.Length; i++)
                    items.Add(new ListItem((byte)(i + 1), astrMonth[i]));
            }
            return items;
        }
        public static List<ListItem> FillYear(bool bHasWC)
        {
            var items = new List<ListItem>();

            if (bHasWC)
                items.Add(new ListItem((byte)255, Strings.BACnetWildcard));

            // The value is the year offset from 1900. The loop variable is a byte and the bound is
            // exclusive, so 255 stays free for the wildcard.
            for (byte i = 100; i < 255; i++) // 2000 ... 2154
            {
                int nYear = 1900 + i;
                items.Add(new ListItem(i, nYear.ToString(CultureInfo.InvariantCulture)));
            }
            return items;
        }

        public static List<ListItem> FillWeek(DateTimeFormatInfo dtf, bool bLong, bool bHasWC)
        {
            var items = new List<ListItem>();

            if (bHasWC)
                items.Add(new ListItem((byte)255, Strings.BACnetWildcard));

            string strWeek = bLong ? Strings.BACnetWeekLong : Strings.BACnetWeekShort;

            string[] astrWeek = strWeek.Split(',');

            // Values are position plus one, matching GetBACnetWeek, which reads entry WeekOfMonth
            // − 1 of the short list.
            for (int i = 0; i < astrWeek.Length; i++)
                items.Add(new ListItem((byte) (i + 1), astrWeek[i]));
            return items;
        }


        #endregion

    }

    #endregion

    #region Time/Value Conversion

    public static partial class TimeConvert
    {
        /// <summary>
        /// Goes through DateTime, so the OLE value is treated as local time before the shift to
        /// UTC.
        /// </summary>
        public static double OLETimeToTVTime(double dTimeOLE)
        {
            return DateTimeToTVTime(DateTime.FromOADate(dTimeOLE));
        }
        public static double DateTimeToTVTime(DateTime dtTime)
        {
            // OLE Automation dates count days from 1899-12-30, so subtracting 25569 gives days
            // since 1970-01-01, and multiplying by 86400 gives seconds. For example, 1970-01-02
            // 00:00 UTC returns 86400.
            return (System.TimeZone.CurrentTimeZone.ToUniversalTime(dtTime).ToOADate() - 25569) * 24 * 3600; // 25569 = 01.01.1970
        }
        public static double TVTimeToOLETime(double dTimeTV)
        {
            return TVTimeToDateTime(dTimeTV).ToOADate();
        }
        public static DateTime TVTimeToDateTime(double dTimeTV)
        {
            // Reverses DateTimeToTVTime: seconds become days, 25569 is added back to reach the OLE
            // date, and the UTC result is converted to local time. An input of 0 yields 1970-01-01
            // 00:00 UTC expressed in local time.
            double dTimeOLE = dTimeTV / 86400 + 25569;

            return System.TimeZone.CurrentTimeZone.ToLocalTime( DateTime.FromOADate(dTimeOLE) );
        }
    }
    #endregion
    #region DayOfWeek

    public static partial class TimeConvert
    {
        /// <summary>
        /// Monday to Saturday already share values 1 to 6 with System.DayOfWeek, so only Sunday
        /// needs mapping, between 0 there and 7 in packed codes.
        /// </summary>
        public class DayOfWeek
        {
            public static byte Get(System.DayOfWeek dow)
            {
                return (System.DayOfWeek.Sunday == dow) ? (byte)7 : (byte)dow;
            }
            public static System.DayOfWeek Get(byte dow)
            {
                // Values other than 7 are cast without a range check, so 255 becomes an undefined
                // enum value rather than an error.
                return (7 == dow) ? System.DayOfWeek.Sunday : (System.DayOfWeek)dow;
            }
            public static int Compare(byte dow, System.DayOfWeek dowsys)
            {
                // Compare(5, Monday) = 5 − 1 = 4. A 255 wildcard gives a large positive result,
                // which is why the checks above call IsValidDayOfWeek first.
                byte dowsys_bacnet = Get(dowsys);
                return dow - dowsys_bacnet;
            }
        }
    }

    #endregion
    #region Date

    public static partial class TimeConvert
    {
        /// <summary>
        /// Fields start as 255, meaning wildcard. The year is stored as an offset from 1900.
        /// </summary>
        public class Date
        {
            byte byYear = byte.MaxValue;
            byte byMon = byte.MaxValue;
            byte byDay = byte.MaxValue;
            byte byDOW = byte.MaxValue;
            public Date(uint date)
            {
                if(date != uint.MaxValue)
                    Set(date);
            }
            public Date(byte Year, byte Month, byte Day, byte DOW)
            {
                byYear = Year;
                byMon = Month;
                byDay = Day;
                byDOW = DOW;
            }
            /// <summary>
            /// Convert.ToByte throws OverflowException for years outside 1900 to 2155. bDowWC
            /// stores 255 instead of the real weekday.
            /// </summary>
            public Date(DateTime date, bool bDowWC)
            {
                byYear = System.Convert.ToByte(date.Year - 1900);
                byMon = System.Convert.ToByte(date.Month);
                byDay = System.Convert.ToByte(date.Day);
                byDOW = bDowWC ? byte.MaxValue : TimeConvert.DayOfWeek.Get(date.DayOfWeek);
            }
            public void Set(uint date)
            {
                // The layout runs from the low byte up: year offset, month, day, weekday. Tuesday
                // 2024-12-31 gives 124 = 0x7C, 12 = 0x0C, 31 = 0x1F and 2, packing to 0x021F0C7C.
                // Masking with 0xFF keeps every Convert.ToByte in range.
                byYear = System.Convert.ToByte(date & 0xFF);
                byMon = System.Convert.ToByte((date >> 8) & 0xFF);
                byDay = System.Convert.ToByte((date >> 16) & 0xFF);
                byDOW = System.Convert.ToByte((date >> 24) & 0xFF);
            }
            public uint Get()
            {
                return Get(byYear, byMon, byDay, byDOW);
            }
            public static uint Get(byte Year, byte Month, byte Day, byte DOW)
            {
                uint lYear = System.Convert.ToUInt32(Year);
                uint lMon = System.Convert.ToUInt32(Month) << 8;
                uint lDay = System.Convert.ToUInt32(Day) << 16;
                uint lDOW = System.Convert.ToUInt32(DOW) << 24;
                uint uDate = lYear | lMon | lDay | lDOW;
                return uDate;
            }
            public static uint Get(DateTime date, bool bDowWC)
            {
                byte DOW = bDowWC ? byte.MaxValue : TimeConvert.DayOfWeek.Get(date.DayOfWeek);
                return Get(System.Convert.ToByte(date.Year - 1900), System.Convert.ToByte(date.Month), System.Convert.ToByte(date.Day), DOW);
            }
            /// <summary>
            /// Compares packed values, so a wildcard field equals only another wildcard; both
            /// arguments must be non-null. With two Date arguments, this overload is chosen over
            /// object.Equals.
            /// </summary>
            public static bool Equals(Date x, Date y)
            {
                return x.Get() == y.Get();
            }
            public byte Year
            {
                get
                {
                    return byYear;
                }
            }
            public byte Month
            {
                get
                {
                    return byMon;
                }
            }
            public byte Day
            {
                get
                {
                    return byDay;
                }
            }
            public byte DayOfWeek
            {
                get
                {
                    return byDOW;
                }
            }
            /// <summary>
            /// A wildcard year byte yields 2155, so callers test IsValidYear before using it.
            /// </summary>
            public int YearFull
            {
                get
                {
                    return byYear + 1900;
                }
            }
            public System.DayOfWeek DayOfWeekSystem
            {
                get
                {
                    return TimeConvert.DayOfWeek.Get(byDOW);
                }
                set
                {
                    byDOW = TimeConvert.DayOfWeek.Get(value);
                }
            }
            /// <summary>
            /// Needs a real year, month and day and ignores the weekday. A 255 field, day 32, or
            /// month 13 or 14 makes the constructor throw ArgumentOutOfRangeException.
            /// </summary>
            public DateTime DateTime
            {
                get
                {
                    return new DateTime(byYear + 1900, byMon, byDay);
                }
            }
            /// <summary>
            /// Only 255 counts as unset, so out-of-range values such as month 0 still report valid.
            /// </summary>
            public bool IsValidYear()
            {
                return (byYear != byte.MaxValue) ? true : false;
            }
            public bool IsValidMonth()
            {
                return (byMon != byte.MaxValue) ? true : false;
            }
            public bool IsValidDay()
            {
                return (byDay != byte.MaxValue) ? true : false;
            }
            public bool IsValidDayOfWeek()
            {
                return (byDOW != byte.MaxValue) ? true : false;
            }
        }
    }

    #endregion
    #region Time

    public static partial class TimeConvert
    {
        /// <summary>
        /// Fields start as 255, meaning wildcard. The fourth byte holds hundredths of a second.
        /// </summary>
        public class Time
        {
            byte byHour = byte.MaxValue;
            byte byMin = byte.MaxValue;
            byte bySec = byte.MaxValue;
            byte byCms = byte.MaxValue;
            public Time(uint time)
            {
                if (time != uint.MaxValue)
                    Set(time);
            }
            public Time(byte Hour, byte Minute, byte Second, byte CMS)
            {
                byHour = Hour;
                byMin = Minute;
                bySec = Second;
                byCms = CMS;
            }
            public Time(DateTime time)
            {
                byHour = System.Convert.ToByte(time.Hour);
                byMin = System.Convert.ToByte(time.Minute);
                bySec = System.Convert.ToByte(time.Second);
                // Integer division truncates, so 999 ms stores 99, and Build later restores 990
                // ms.
                byCms = System.Convert.ToByte(time.Millisecond / 10);
            }
            public void Set(uint time)
            {

                // The layout runs from the low byte up: hour, minute, second, hundredths. For
                // example, 13:45:30.25 packs as 0x0D, 0x2D, 0x1E and 0x19, giving 0x191E2D0D.
                byHour = System.Convert.ToByte(time & 0xFF);
                byMin = System.Convert.ToByte((time >> 8) & 0xFF);
                bySec = System.Convert.ToByte((time >> 16) & 0xFF);
                byCms = System.Convert.ToByte((time >> 24) & 0xFF);
            }
            public uint Get()
            {
                return Get(byHour, byMin, bySec, byCms);
            }
            public static uint Get(byte Hour, byte Minute, byte Second, byte CMS)
            {
                uint Hr = System.Convert.ToUInt32(Hour);
                uint Min = System.Convert.ToUInt32(Minute) << 8;
                uint Sec = System.Convert.ToUInt32(Second) << 16;
                uint Centi = System.Convert.ToUInt32(CMS) << 24;
                uint uTime = Hr | Min | Sec | Centi;
                return uTime;
            }
            public static uint Get(DateTime time)
            {
                return Get(System.Convert.ToByte(time.Hour), System.Convert.ToByte(time.Minute), System.Convert.ToByte(time.Second), System.Convert.ToByte(time.Millisecond / 10));
            }

            public static bool Equals(Time x, Time y)
            {
                return x.Get() == y.Get();
            }
            public byte Hour
            {
                get
                {
                    return byHour;
                }
            }
            public byte Minute
            {
                get
                {
                    return byMin;
                }
            }
            public byte Second
            {
                get
                {
                    return bySec;
                }
            }
            public byte CentiMilliSecond
            {
                get
                {
                    return byCms;
                }
            }
            public bool IsValidHour()
            {
                return (byHour != byte.MaxValue) ? true : false;
            }
            public bool IsValidMinute()
            {
                return (byMin != byte.MaxValue) ? true : false;
            }
            public bool IsValidSecond()
            {
                return (bySec != byte.MaxValue) ? true : false;
            }
            public bool IsValidCentiMilliSecond()
            {
                return (byCms != byte.MaxValue) ? true : false;
            }
        }
    }

    #endregion
    #region Week

    public static partial class TimeConvert
    {
        /// <summary>
        /// Holds month, week of month and weekday in the low three bytes, each 255 when wildcard.
        /// The uint constructor always calls Set, so uint.MaxValue also yields three wildcards.
        /// </summary>
        public class Week
        {
            byte byMon = byte.MaxValue;
            byte byWeek = byte.MaxValue;
            byte byDOW = byte.MaxValue;
            public Week(uint week)
            {
                Set(week);
            }
            public Week(byte Month, byte Week, byte DOW)
            {
                byMon = Month;
                byWeek = Week;
                byDOW = DOW;
            }
            public void Set(uint week)
            {
                byMon = System.Convert.ToByte(week & 0xFF);
                byWeek = System.Convert.ToByte((week >> 8) & 0xFF);
                byDOW = System.Convert.ToByte((week >> 16) & 0xFF);
            }
            public uint Get()
            {
                return Get(byMon, byWeek, byDOW);
            }
            public static uint Get(byte Month, byte Week, byte DOW)
            {
                uint lMon = System.Convert.ToUInt32(Month);
                uint lWeek = System.Convert.ToUInt32(Week) << 8;
                uint lDow = System.Convert.ToUInt32(DOW) << 16;
                // The top byte is always written as 255, and Set never reads it. For example,
                // month 14, week 6 and weekday 5 give 0xFF05060E.
                uint lWildCard = System.Convert.ToUInt32((byte)byte.MaxValue) << 24;
                uint uWeek = lMon | lWeek | lDow | lWildCard;
                return uWeek;
            }

            public byte Month
            {
                get
                {
                    return byMon;
                }
            }
            /// <summary>
            /// CheckWeek reads 1 to 5 as day blocks 1–7 through 29–35, 6 as the last seven days of
            /// the month, and 255 as any week.
            /// </summary>
            public byte WeekOfMonth
            {
                get
                {
                    return byWeek;
                }
            }
            public byte DayOfWeek
            {
                get
                {
                    return byDOW;
                }
            }
            public System.DayOfWeek DayOfWeekSystem
            {
                get
                {
                    return TimeConvert.DayOfWeek.Get(byDOW);
                }
                set
                {
                    byDOW = TimeConvert.DayOfWeek.Get(value);
                }
            }
            public bool IsValidMonth()
            {
                return (byMon != byte.MaxValue) ? true : false;
            }
            public bool IsValidWeekOfMonth()
            {
                return (byWeek != byte.MaxValue) ? true : false;
            }
            public bool IsValidDayOfWeek()
            {
                return (byDOW != byte.MaxValue) ? true : false;
            }
        }
    }

    #endregion
}
#endregion
