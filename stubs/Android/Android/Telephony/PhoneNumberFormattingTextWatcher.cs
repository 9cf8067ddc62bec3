// Stand-in for the Android platform: android.telephony.PhoneNumberFormattingTextWatcher for the phone's country (US).
using System.Linq;
using Android.Text;

namespace Android.Telephony
{
    /// <summary>
    /// Formats a number as typed once it is complete: 7 digits as 555-1234, 10 as (555) 123-4567, 11 starting with 1
    /// as 1 555-123-4567. Other lengths, and text with more than digits, ( ) - + and spaces, stay as typed.
    /// </summary>
    public class PhoneNumberFormattingTextWatcher : Java.Lang.Object, ITextWatcher
    {
        bool selfChange;

        public void AfterTextChanged(IEditable s)
        {
            var text = s.ToString();
            if (selfChange || text.Any(c => !char.IsDigit(c) && "()-+ ".IndexOf(c) < 0))
                return;
            var d = new string(text.Where(char.IsDigit).ToArray());
            var formatted = d.Length switch
            {
                7 => $"{d[..3]}-{d[3..]}",
                10 => $"({d[..3]}) {d[3..6]}-{d[6..]}",
                11 when d[0] == '1' => $"1 {d[1..4]}-{d[4..7]}-{d[7..]}",
                _ => text,
            };
            if (formatted == text)
                return;
            selfChange = true;
            s.Replace(0, s.Length(), formatted);
            selfChange = false;
        }
    }
}
