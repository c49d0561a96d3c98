/*
 * Checks how dates, times and week patterns are packed into 32-bit values one byte per field, and
 * how wildcard date and week patterns are matched against DateTime values.
 */
using RainbowData;
using System;
using Xunit;

namespace Tests
{
    public class TimeConvertTests
    {
        [Fact]
        public void PacksDateTimeAndWeekIntoBACnetBytesAndBack()
        {
            var dt = new DateTime(2024, 3, 15, 13, 45, 30, 120);
            // year - 1900, month, day, day of week (Friday = 5), low byte first
            Assert.Equal(0x05_0F_03_7Cu, dt.ToDateBN());
            // Read low byte first: 0x0D is 13 hours, 0x2D is 45 minutes, 0x1E is 30 seconds, and
            // 0x0C is 12 hundredths for the 120 ms.
            Assert.Equal(0x0C_1E_2D_0Du, dt.ToTimeBN());
            // Build takes the time first and the date second, and must give back the exact
            // DateTime, 120 ms included.
            Assert.Equal(dt, TimeConvert.Build(dt.ToTimeBN(), dt.ToDateBN()));
            // The three arguments fill the three low bytes in order (3, then 6, then 1), and the
            // top byte is 0xFF.
            Assert.Equal(0xFF_01_06_03u, TimeConvert.Week.Get(3, 6, 1));
            // A field of 255 prints as "*", and the hundredths field does not appear in the text.
            Assert.Equal("13:*:00", TimeConvert.GetBACnetTime(TimeConvert.Time.Get(13, 255, 0, 0)));
        }

        [Fact]
        public void DatePatternsMatchOddEvenMonthsLastDayAndWildcards()
        {
            var odd = new TimeConvert.Date(255, 13, 255, 255);
            Assert.True(TimeConvert.CheckDate(odd, new DateTime(2024, 3, 10)));
            Assert.False(TimeConvert.CheckDate(odd, new DateTime(2024, 4, 10)));
            Assert.True(TimeConvert.CheckDate(new TimeConvert.Date(255, 14, 255, 255), new DateTime(2024, 4, 10)));

            // Day 32 matches the last day of the month: 29 February in the leap year 2024, and 28
            // February in 2023.
            var last = new TimeConvert.Date(255, 255, 32, 255);
            Assert.True(TimeConvert.CheckDate(last, new DateTime(2024, 2, 29)));
            Assert.False(TimeConvert.CheckDate(last, new DateTime(2024, 2, 28)));
            Assert.True(TimeConvert.CheckDate(last, new DateTime(2023, 2, 28)));
            Assert.False(TimeConvert.CheckDate(new TimeConvert.Date(255, 13, 32, 255), new DateTime(2024, 3, 31)));

            // 2024, any month and day, Mondays only
            var mondays = new TimeConvert.Date(124, 255, 255, 1);
            Assert.True(TimeConvert.CheckDate(mondays, new DateTime(2024, 7, 1)));
            Assert.False(TimeConvert.CheckDate(mondays, new DateTime(2024, 7, 2)));
            // The year field is 124, which is 2024 - 1900, so a Monday in 2025 fails on the year.
            Assert.False(TimeConvert.CheckDate(mondays, new DateTime(2025, 6, 30)));
        }

        [Fact]
        public void WeekPatternsMatchWeekOfMonthAndLastSevenDays()
        {
            // Week-of-month 2 covers days 8 to 14, so 8 March passes and 15 March, in the third
            // week, fails.
            Assert.True(TimeConvert.CheckWeek(new TimeConvert.Week(255, 2, 255), new DateTime(2024, 3, 8)));
            Assert.False(TimeConvert.CheckWeek(new TimeConvert.Week(255, 2, 255), new DateTime(2024, 3, 15)));
            // April 2024 ends on Tuesday the 30th: its last seven days are 24 to 30
            var lastWednesday = new TimeConvert.Week(4, 6, 3);
            Assert.True(TimeConvert.CheckWeek(lastWednesday, new DateTime(2024, 4, 24)));
            Assert.False(TimeConvert.CheckWeek(lastWednesday, new DateTime(2024, 4, 17)));
            // 22 April 2024 is a Monday, but it comes before the last seven days of the month, so
            // it fails.
            Assert.False(TimeConvert.CheckWeek(new TimeConvert.Week(4, 6, 1), new DateTime(2024, 4, 22)));
        }
    }
}
