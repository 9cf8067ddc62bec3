// Stand-in for Glide (com.bumptech.glide): request options (transformations are kept by name only, placeholder and error drawables).
using Bumptech.Glide.Load;

namespace Bumptech.Glide.Request
{
    public class BaseRequestOptions : Java.Lang.Object
    {
        internal int PlaceholderId { get; set; }
        internal int ErrorId { get; set; }

        public BaseRequestOptions Placeholder(int resourceId)
        {
            PlaceholderId = resourceId;
            return this;
        }

        public BaseRequestOptions Error(int resourceId)
        {
            ErrorId = resourceId;
            return this;
        }
    }

    public class RequestOptions : BaseRequestOptions
    {
        /// <summary>
        /// Each factory returns empty options, dropping the transformation that Glide would apply
        /// to the loaded image.
        /// </summary>
        public static RequestOptions CenterCropTransform() => new RequestOptions();

        public static RequestOptions CircleCropTransform() => new RequestOptions();

        public static RequestOptions FitCenterTransform() => new RequestOptions();

        public static RequestOptions BitmapTransform(ITransformation transformation) => new RequestOptions();
    }
}
