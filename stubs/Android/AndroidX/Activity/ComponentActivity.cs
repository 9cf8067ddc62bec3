// Stand-in for AndroidX Activity and AppCompat: ComponentActivity (a lifecycle owner), AppCompatActivity, AppCompatDialog and AlertDialog.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.Lifecycle;

namespace AndroidX.Activity
{
    using Lifecycle = global::AndroidX.Lifecycle.Lifecycle;

    public class ComponentActivity : Android.App.Activity, ILifecycleOwner
    {
        LifecycleRegistry registry;

        public Lifecycle Lifecycle => registry ??= new LifecycleRegistry(this);

        internal override void Dispatch(Lifecycle.Event e) => ((LifecycleRegistry)Lifecycle).HandleLifecycleEvent(e);
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }
    }

    public class AlertDialog : AppCompatDialog
    {
        AlertDialog(Context context) : base(context)
        {
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context context;
            readonly List<(int, string, EventHandler<DialogClickEventArgs>)> buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)>();
            string title, message;
            View view;
            bool cancelable = true;

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder(Context context, int themeResId) : this(context)
            {
            }

            public Builder SetTitle(string title) { this.title = title; return this; }
            public Builder SetMessage(string message) { this.message = message; return this; }
            public Builder SetView(View view) { this.view = view; return this; }
            public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((Android.App.AlertDialog.ButtonPositive, text, handler)); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((Android.App.AlertDialog.ButtonNegative, text, handler)); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((Android.App.AlertDialog.ButtonNeutral, text, handler)); return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                dialog.SetAlertContent(title, message, view, buttons, cancelable);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
