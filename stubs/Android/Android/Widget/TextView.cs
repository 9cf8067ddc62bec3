// Stand-in for the Android platform: android.widget.TextView and the widgets built on it (EditText, Button, CompoundButton).
using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context)
        {
        }

        /// <summary>Built from a layout: also reads android:text and android:hint (@string/... looked up).</summary>
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            text = attrs.GetAttributeValue(LayoutInflater.AndroidNs, "text") ?? "";
            Hint = attrs.GetAttributeValue(LayoutInflater.AndroidNs, "hint");
        }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        System.Collections.Generic.List<ITextWatcher> watchers;

        public void AddTextChangedListener(ITextWatcher watcher) => (watchers ??= new System.Collections.Generic.List<ITextWatcher>()).Add(watcher);

        /// <summary>Setting the text runs the text watchers (before, on and after the change), as on Android.</summary>
        public string Text
        {
            get => text;
            set
            {
                var old = text;
                value ??= "";
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, value.Length));
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
                // Listeners added with AddTextChangedListener are told only AfterTextChanged here,
                // unlike Android, where each text watcher is also called before and on the change.
                foreach (var watcher in watchers?.ToArray() ?? new ITextWatcher[0])
                    watcher.AfterTextChanged(new Editable(this));
            }
        }

        public string Hint { get; set; }

        /// <summary>The view's text as a watcher edits it.</summary>
        sealed class Editable : Java.Lang.Object, IEditable
        {
            readonly TextView view;

            public Editable(TextView view)
            {
                this.view = view;
            }

            public int Length() => view.Text.Length;

            public IEditable Replace(int st, int en, string text)
            {
                view.Text = view.Text.Substring(0, st) + text + view.Text.Substring(en);
                return this;
            }

            public override string ToString() => view.Text;
        }

        /// <summary>The height in pixels that the text view keeps whatever its text (null: as tall as its text).</summary>
        internal int? FixedHeight { get; private set; }

        public void SetHeight(int pixels) => FixedHeight = pixels;

        // Drawing does nothing here: the input type, gravity, filters, font, colours and widths are only kept.
        public Android.Text.InputTypes InputType { get; set; } = Android.Text.InputTypes.ClassText;
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Left;
        Android.Text.IInputFilter[] filters = new Android.Text.IInputFilter[0];
        Android.Graphics.Typeface typeface;
        float textSize;
        int minWidth, maxWidth = int.MaxValue;
        Android.Graphics.Color textColor, hintTextColor;
        bool horizontallyScrolling;

        public void SetFilters(Android.Text.IInputFilter[] filters) => this.filters = filters;

        public void SetHorizontallyScrolling(bool whether) => horizontallyScrolling = whether;

        /// <summary>
        /// The style argument is dropped and only the typeface is kept, unlike Android, where the
        /// style can pick a bold or italic variant or fake it.
        /// </summary>
        public void SetTypeface(Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style) => typeface = tf;

        public void SetTextSize(ComplexUnitType unit, float size) => textSize = TypedValue.ApplyDimension(unit, size, Context.Resources.DisplayMetrics);

        public void SetMinWidth(int minPixels) => minWidth = minPixels;

        public void SetMaxWidth(int maxPixels) => maxWidth = maxPixels;

        public void SetTextColor(Android.Graphics.Color color) => textColor = color;

        public void SetHintTextColor(Android.Graphics.Color color) => hintTextColor = color;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal override object SaveViewState() => Text;

        internal override void RestoreViewState(object state) => Text = (string)state;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class CompoundButton : Button
    {
        bool isChecked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            isChecked = attrs.GetAttributeValue(LayoutInflater.AndroidNs, "checked") == "true";
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        internal override object SaveViewState() => Checked;

        internal override void RestoreViewState(object state) => Checked = (bool)state;

        /// <summary>A tap toggles the button, then runs its click listeners.</summary>
        public override bool PerformClick()
        {
            if (Enabled)
                Checked = !Checked;
            base.PerformClick();
            // This always reports the click as handled, unlike Android, where PerformClick returns
            // true only if a click listener was called.
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    /// <summary>
    /// A tap on a checked radio button unchecks it here, because it toggles like any compound
    /// button, unlike Android, where tapping a radio button only ever checks it.
    /// </summary>
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
