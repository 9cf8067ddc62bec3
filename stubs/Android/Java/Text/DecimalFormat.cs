// Stand-in for the Android platform: java.text's number formats; a DecimalFormat pattern such as "00" or "#,##0"
// reads the same as a .NET custom numeric format.
using System.Globalization;

namespace Java.Text
{
    public abstract class NumberFormat : Java.Lang.Object
    {
        public abstract string Format(long number);
    }

    public class DecimalFormat : NumberFormat
    {
        readonly string pattern;

        public DecimalFormat(string pattern)
        {
            this.pattern = pattern;
        }

        public override string Format(long number) => number.ToString(pattern, CultureInfo.InvariantCulture);
    }
}
