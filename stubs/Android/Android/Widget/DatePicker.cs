// Stand-in for the Android platform: android.widget.DatePicker. It shows the date as yyyy-MM-dd in a text field
// (id android:id/date); typing a valid date there picks it.
using System;
using System.Globalization;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class DatePicker : FrameLayout
    {
        readonly EditText input;
        IOnDateChangedListener listener;
        bool initializing;

        public DatePicker(Context context) : this(context, null)
        {
        }

        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            input = new EditText(context) { Id = Android.Resource.Id.Date };
            input.AfterTextChanged += (s, e) => OnInput();
            AddView(input);
            SetDate(DateTime.Today);
        }

        public int Year { get; private set; }
        /// <summary>0 for January.</summary>
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }

        /// <summary>Shows the date (monthOfYear from 0) without telling the listener, which hears later changes.</summary>
        public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener)
        {
            listener = onDateChangedListener;
            SetDate(new DateTime(year, monthOfYear + 1, dayOfMonth));
        }

        void SetDate(DateTime date)
        {
            initializing = true;
            input.Text = date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            initializing = false;
        }

        void OnInput()
        {
            if (!DateTime.TryParseExact(input.Text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                return;
            Year = date.Year;
            Month = date.Month - 1;
            DayOfMonth = date.Day;
            if (!initializing)
                listener?.OnDateChanged(this, Year, Month, DayOfMonth);
        }

        public interface IOnDateChangedListener : Android.Runtime.IJavaObject
        {
            void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth);
        }
    }
}
