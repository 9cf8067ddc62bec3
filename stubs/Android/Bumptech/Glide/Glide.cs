// Stand-in for Glide (com.bumptech.glide): Glide.With, RequestManager and RequestBuilder; nothing is fetched or decoded,
// Into records the image's address on the ImageView (the phone prints it).
using Android.Content;
using Android.Widget;
using Bumptech.Glide.Request;

namespace Bumptech.Glide
{
    public class Glide : Java.Lang.Object
    {
        public static RequestManager With(Context context) => new RequestManager();

        public static RequestManager With(AndroidX.Fragment.App.Fragment fragment) => new RequestManager();
    }

    public class RequestManager : Java.Lang.Object
    {
        public RequestBuilder Load(string @string) => new RequestBuilder(@string);
    }

    /// <summary>A load of one model (an address); it carries the options applied to it.</summary>
    public class RequestBuilder : BaseRequestOptions
    {
        readonly string model;

        internal RequestBuilder(string model)
        {
            this.model = model;
        }

        public RequestBuilder Apply(BaseRequestOptions options)
        {
            PlaceholderId = options.PlaceholderId != 0 ? options.PlaceholderId : PlaceholderId;
            ErrorId = options.ErrorId != 0 ? options.ErrorId : ErrorId;
            return this;
        }

        /// <summary>The view shows the address; with none, the error drawable, else the placeholder, else nothing.</summary>
        public void Into(ImageView view)
        {
            var drawable = ErrorId != 0 ? ErrorId : PlaceholderId;
            view.ImageSource = !string.IsNullOrEmpty(model) ? model
                : drawable != 0 ? "@drawable/" + Android.App.ActivityThread.Resources.GetResourceEntryName(drawable) : null;
        }
    }
}
