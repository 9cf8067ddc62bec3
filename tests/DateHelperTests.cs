/*
 * Unit checks of DateHelper's text helpers, with no phone session: relative "ago" text, remaining
 * video time, and summers left until 18. Times are built from the current clock, so each case sits
 * well inside its bucket.
 */
using System;
using App.Shared.Utils;

namespace Tests
{
    public class DateHelperTests
    {
        [Fact]
        public void TimeSpanTextCountsWholeDaysThenHoursThenJustNow()
        {
            // Whole days are truncated, so 47 hours is 1 day and 3.5 days is 3. Under an hour, or
            // a future time, is Just Now.
            Assert.Equal("1 day ago", DateHelper.GetTimeSpanText(DateTime.UtcNow.AddHours(-47)));
            Assert.Equal("3 days ago", DateHelper.GetTimeSpanText(DateTime.UtcNow.AddDays(-3.5)));
            Assert.Equal("1 hour ago", DateHelper.GetTimeSpanText(DateTime.UtcNow.AddMinutes(-90)));
            Assert.Equal("Just Now", DateHelper.GetTimeSpanText(DateTime.UtcNow.AddMinutes(-59)));
            Assert.Equal("Just Now", DateHelper.GetTimeSpanText(DateTime.UtcNow.AddHours(5)));
        }

        [Fact]
        public void RemainingVideoTextDropsSecondsOnceAMinuteRemains()
        {
            // 125000 ms left is 2 min 5 s and shows as 2 min. 60000 − 1000 = 59000 ms stays in
            // seconds, and equal positions give 0 sec.
            Assert.Equal("2 min left", DateHelper.GetRemainingVideoText(0, 125000));
            Assert.Equal("59 sec left", DateHelper.GetRemainingVideoText(1000, 60000));
            Assert.Equal("0 sec left", DateHelper.GetRemainingVideoText(5000, 5000));
        }

        [Fact]
        public void SummersUntilMajorityLosesOneFromOctober()
        {
            // For age 12, from October the expectation is 17 − 12 = 5 summers, otherwise 18 − 12 =
            // 6.
            int expected = (DateTime.Now.Month > 9 ? 17 : 18) - 12;
            Assert.Equal(expected, DateHelper.SummersUntilAgeOfMajority(12));
            Assert.Equal($"{expected} summers until turning 18", DateHelper.SummersUntilAgeOfMajorityString(12));
            // A null date formats to null, not to an empty string.
            Assert.Null(DateHelper.FormattedDate(null));
        }
    }
}
