/*
 * Static helpers that turn clock values into display text: a time-of-day greeting, a relative
 * "ago" label, a remaining-time label for video playback, a month/day/year date, and a count of
 * summers left before the age of majority. Each method reads the clock itself where it needs one,
 * so results follow the device time and no state is kept between calls.
 */
using System;

namespace App.Shared.Utils
{
    /// <summary>
    /// this class contains useful static methods to work with date
    /// </summary>
    public class DateHelper
    {
        public static string GetGreetingsText()
        {
            var now = DateTime.Now.TimeOfDay;

            // Compares fractional hours of local time: 10:59 gives morning, 11:00 through 15:59
            // afternoon, and 16:00 onward evening; the trailing comma and space leave room for a
            // name.
            if (now.TotalHours < 11)
                return "Good Morning, ";
            else if (now.TotalHours < 16)
                return "Good Afternoon, ";
            else
                return "Good Evening, ";
        }            

        /// <summary>
        /// returns a string that counts from current date to a specific date
        /// for example 4 days ago , 6 hours ago
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetTimeSpanText(DateTime date)
        {

            // Subtracts from UTC now, so date is expected in UTC; a future date gives a negative
            // span and falls through to Just Now.
            TimeSpan ts = DateTime.UtcNow - date;
            // The casts truncate: a span of 47 hours gives 1 day ago, 90 minutes gives 1 hour ago,
            // and 59 minutes gives Just Now.
            int TotalDays = (int)ts.TotalDays;
            int TotalHours = (int)ts.TotalHours;
            int value;
            string result;
            if (TotalDays > 0)
            {
                result = (TotalDays == 1) ? "{0} day ago" : "{0} days ago";
                value = TotalDays;
            }
            else if (TotalHours > 0)
            {
                result = (TotalHours == 1) ? "{0} hour ago" : "{0} hours ago";
                value = TotalHours;
            }
            else
                return "Just Now";
            return String.Format(result, value);
        }

        public static string GetRemainingVideoText(long position, long duration)
        {
            if (position >= duration)
                return "0 sec left";

            // Both values are milliseconds; 125000 ms remaining gives 2 min left, and 59999 ms
            // gives 59 sec left.
            TimeSpan remaining = TimeSpan.FromMilliseconds(duration - position);
            int TotalMinutes = (int)remaining.TotalMinutes;
            int TotalSeconds = (int)remaining.TotalSeconds;
            if (TotalMinutes > 0)
                return String.Format("{0} min left", TotalMinutes);
            return String.Format("{0} sec left", TotalSeconds);
        }

        public static string FormattedDate(DateTime? date)
        {
            if (!date.HasValue)
                return null;
            return date.Value.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// This will calculate the number of summers until a person becomes an adult.
        /// </summary>
        public static int SummersUntilAgeOfMajority(int age)
        {
            // From October through December one year is taken off the configured age before the
            // person's age is subtracted, so the result can be zero or negative for older ages.
            int adjustedAgeOfMajority = DateTime.Now.Month > 9 ? MobileApp.Shared.LegalConfig.AgeOfMajority - 1 : MobileApp.Shared.LegalConfig.AgeOfMajority;
            return adjustedAgeOfMajority - age;
        }

        public static string SummersUntilAgeOfMajorityString(int age)
        {
            return $"{SummersUntilAgeOfMajority(age)} summers until turning 18";
        }
    }
}
