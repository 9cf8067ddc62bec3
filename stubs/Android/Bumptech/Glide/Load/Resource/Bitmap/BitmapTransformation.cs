// Stand-in for Glide (com.bumptech.glide): the bitmap transformation base and its helpers; the stand-in decodes no images,
// so it never runs a transformation itself.
namespace Bumptech.Glide.Load
{
    public interface ITransformation : Android.Runtime.IJavaObject
    {
    }
}

namespace Bumptech.Glide.Load.Engine.BitmapRecycle
{
    public interface IBitmapPool : Android.Runtime.IJavaObject
    {
    }
}

namespace Bumptech.Glide.Load.Resource.Bitmap
{
    using Bumptech.Glide.Load.Engine.BitmapRecycle;

    public abstract class BitmapTransformation : Java.Lang.Object, ITransformation
    {
        protected abstract global::Android.Graphics.Bitmap Transform(IBitmapPool pool, global::Android.Graphics.Bitmap toTransform, int outWidth, int outHeight);
    }

    public static class TransformationUtils
    {
        /// <summary>The stand-in Bitmap holds no pixels, so there is nothing to crop: the bitmap passes through.</summary>
        public static global::Android.Graphics.Bitmap CenterCrop(IBitmapPool pool, global::Android.Graphics.Bitmap inBitmap, int width, int height) => inBitmap;
    }
}
