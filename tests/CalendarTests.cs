using RainbowData;
using System;
using Xunit;
using static RainbowData.CalendarData;

namespace Tests
{
    public class CalendarTests
    {
        [Fact]
        public void RuleTakesInTheDaysOfItsDateRangeOrWeekPattern()
        {
            // every Monday of the even months
            var date = new Rule { Choice = Choice.Choice_Date, DateStart = TimeConvert.Date.Get(255, 14, 255, 1) };
            Assert.True(Rule.EvalRuleCalendar(new DateTime(2024, 4, 1), date));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 5, 6), date));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 4, 2), date));

            // 1 November to the last day of February in any year
            var range = new Rule { Choice = Choice.Choice_Range, DateStart = TimeConvert.Date.Get(255, 11, 1, 255), DateEnd = TimeConvert.Date.Get(255, 2, 32, 255) };
            Assert.True(Rule.EvalRuleCalendar(new DateTime(2024, 12, 24), range));
            Assert.True(Rule.EvalRuleCalendar(new DateTime(2025, 1, 10), range));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2025, 3, 5), range));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 10, 31), range));

            // the first Monday of every month
            var week = new Rule { Choice = Choice.Choice_Week, Week = TimeConvert.Week.Get(255, 1, 1) };
            Assert.True(Rule.EvalRuleCalendar(new DateTime(2024, 7, 1), week));
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 7, 8), week));

            // a cleared rule has every field a wildcard but no choice, so it takes in no day
            Assert.False(Rule.EvalRuleCalendar(new DateTime(2024, 7, 1), new Rule()));
        }
    }
}
