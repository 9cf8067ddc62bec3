// Stand-in for the Android platform: android.app.Dialog and AlertDialog. A shown dialog is a window over its
// activity that the phone prints; AlertDialog lays out its title, message, view and buttons (android:id/button1...).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public interface IDialogInterfaceOnShowListener : Android.Runtime.IJavaObject
    {
        void OnShow(IDialogInterface dialog);
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        bool cancelable = true;
        IDialogInterfaceOnShowListener showListener;

        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context);
        }

        /// <summary>
        /// The theme is ignored in this stub, unlike Android, which styles the dialog with it.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context)
        {
        }

        public Context Context { get; }
        public Window Window { get; }
        public bool IsShowing { get; private set; }

        public event EventHandler CancelEvent;
        public event EventHandler DismissEvent;
        public event EventHandler ShowEvent;

        public void SetCancelable(bool flag) => cancelable = flag;

        public void SetContentView(View view) => Window.SetContentView(view);

        /// <summary>Adds the view to the dialog's content, after what it holds.</summary>
        public void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            view.LayoutParameters = @params;
            Window.Content.AddView(view);
        }

        public void SetOnShowListener(IDialogInterfaceOnShowListener listener) => showListener = listener;

        public T FindViewById<T>(int id) where T : View => (T)Window.FindViewById(id);

        public virtual void Show()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            ActivityThread.Shown(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
            showListener?.OnShow(this);
        }

        public void Hide()
        {
            IsShowing = false;
            ActivityThread.Hidden(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            Hide();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>The back button while the dialog is up: a cancelable dialog is cancelled.</summary>
        public virtual void OnBackPressed()
        {
            if (cancelable)
                Cancel();
        }

        /// <summary>An alert's layout: title, message, the caller's view, then the buttons; a button click dismisses the dialog.</summary>
        internal void SetAlertContent(string title, string message, View view, IEnumerable<(int which, string text, EventHandler<DialogClickEventArgs> handler)> buttons, bool cancelable)
        {
            this.cancelable = cancelable;
            var layout = new LinearLayout(Context);
            if (title != null)
                layout.AddView(new TextView(Context) { Id = Android.Resource.Id.Title, Text = title });
            if (message != null)
                layout.AddView(new TextView(Context) { Id = Android.Resource.Id.Message, Text = message });
            if (view != null)
                layout.AddView(view);
            foreach (var (which, text, handler) in buttons)
            {
                var button = new Button(Context) { Id = Android.Resource.Id.Button1 - 1 - which, Text = text };
                button.Click += (s, e) =>
                {
                    handler?.Invoke(this, new DialogClickEventArgs(which));
                    Dismiss();
                };
                layout.AddView(button);
            }
            SetContentView(layout);
        }
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1, ButtonNegative = -2, ButtonNeutral = -3;

        AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : AlertDialogBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context)
            {
            }

            /// <summary>
            /// As with Dialog, the theme is ignored here, while Android's builder styles the dialog
            /// it makes with it.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context)
            {
            }

            protected override AlertDialog NewDialog(Context context) => new AlertDialog(context);
        }
    }

    /// <summary>
    /// The builder both AlertDialogs (the platform's and AppCompat's) share: they differ only in the dialog class
    /// they make.
    /// </summary>
    public abstract class AlertDialogBuilder<TBuilder, TDialog> : Java.Lang.Object
        where TBuilder : AlertDialogBuilder<TBuilder, TDialog>
        where TDialog : Dialog
    {
        readonly Context context;
        readonly List<(int, string, EventHandler<DialogClickEventArgs>)> buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)>();
        string title, message;
        View view;
        bool cancelable = true;

        protected AlertDialogBuilder(Context context)
        {
            this.context = context;
        }

        protected abstract TDialog NewDialog(Context context);

        TBuilder Self => (TBuilder)this;

        public TBuilder SetTitle(string title) { this.title = title; return Self; }
        public TBuilder SetMessage(string message) { this.message = message; return Self; }
        public TBuilder SetView(View view) { this.view = view; return Self; }
        public TBuilder SetCancelable(bool cancelable) { this.cancelable = cancelable; return Self; }
        /// <summary>
        /// Each call adds another button here, unlike Android, whose builder keeps one positive,
        /// one negative and one neutral button, so a second call there replaces the first call's
        /// text and listener; the same holds for the next two setters.
        /// </summary>
        public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((AlertDialog.ButtonPositive, text, handler)); return Self; }
        public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((AlertDialog.ButtonNegative, text, handler)); return Self; }
        public TBuilder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((AlertDialog.ButtonNeutral, text, handler)); return Self; }

        public TDialog Create()
        {
            var dialog = NewDialog(context);
            dialog.SetAlertContent(title, message, view, buttons, cancelable);
            return dialog;
        }

        public TDialog Show()
        {
            var dialog = Create();
            dialog.Show();
            return dialog;
        }
    }
}

namespace Android
{
    /// <summary>The platform's own resources: the ids of the views an AlertDialog (and a DatePicker) lays out.</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 16908290;
            public const int Message = 16908299;
            public const int Title = 16908310;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Date = 16908400;
        }
    }
}
