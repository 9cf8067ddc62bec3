using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;

namespace Droid.Util
{
    /// <summary>
    /// Loads images through one Glide request manager (tied to the caller's lifecycle). Profile photos
    /// are circle-cropped; the member placeholder shows while loading and stays when there is no photo
    /// or it fails to load.
    /// </summary>
    public class GlideHelper
    {
        public GlideHelper(RequestManager glide)
        {
            Glide = glide;
        }

        public RequestManager Glide { get; }

        public void LoadProfilePhoto(ImageView imageView, string url)
        {
            var options = RequestOptions.CircleCropTransform()
                .Placeholder(Resource.Drawable.ic_group_member_placeholder)
                .Error(Resource.Drawable.ic_group_member_placeholder);
            Glide.Load(url).Apply(options).Into(imageView);
        }
    }
}
