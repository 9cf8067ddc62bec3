// Stand-in for the Android platform: android.widget.RemoteViews, a layout shown by another process (a notification's
// custom view). It keeps what the app sets on its views; the phone prints the texts.
using System.Collections.Generic;
using Android.App;

namespace Android.Widget
{
    public class RemoteViews : Java.Lang.Object
    {
        readonly Dictionary<int, string> texts = new Dictionary<int, string>();
        readonly Dictionary<int, int> images = new Dictionary<int, int>();
        readonly Dictionary<int, PendingIntent> clicks = new Dictionary<int, PendingIntent>();

        public RemoteViews(string packageName, int layoutId)
        {
            Package = packageName;
            LayoutId = layoutId;
        }

        public string Package { get; }
        public int LayoutId { get; }

        /// <summary>The texts set on the views, in the order they were first set.</summary>
        public string Texts => string.Join(" ", texts.Values);

        public void SetTextViewText(int viewId, string text) => texts[viewId] = text;

        public void SetImageViewResource(int viewId, int srcId) => images[viewId] = srcId;

        public void SetOnClickPendingIntent(int viewId, PendingIntent pendingIntent) => clicks[viewId] = pendingIntent;
    }
}
