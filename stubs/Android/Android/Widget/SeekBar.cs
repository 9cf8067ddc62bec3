// Stand-in for the Android platform: android.widget.SeekBar, a bar the user drags from 0 to 100; each change of
// its progress is told to its listeners, with whether the user made it.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class SeekBar : ProgressBar
    {
        const int Max = 100;

        public SeekBar(Context context) : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>Set from code: kept within 0 to 100, and told to the listeners (not from the user) when it changes.</summary>
        public new int Progress
        {
            get => base.Progress;
            set
            {
                value = Math.Max(0, Math.Min(Max, value));
                if (value == base.Progress)
                    return;
                base.Progress = value;
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, value, false));
            }
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
    }
}
