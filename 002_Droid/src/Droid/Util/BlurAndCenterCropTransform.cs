using Android.Graphics;
using Android.Renderscripts;
using Bumptech.Glide.Load.Engine.BitmapRecycle;
using Bumptech.Glide.Load.Resource.Bitmap;

namespace Droid.Util
{
    /// <summary>
    /// A Glide transformation for backdrops: the image is center-cropped to the target size, then
    /// blurred in place with RenderScript's intrinsic blur (radius 1 to 25). The blur script lives
    /// until Dispose; the caller owns the RenderScript context.
    /// </summary>
    public class BlurAndCenterCropTransform : BitmapTransformation
    {
        readonly RenderScript renderScript;
        readonly int radius;
        ScriptIntrinsicBlur blur;

        public BlurAndCenterCropTransform(RenderScript renderScript, int radius)
        {
            this.renderScript = renderScript;
            this.radius = radius;
            blur = ScriptIntrinsicBlur.Create(renderScript, Element.U8_4(renderScript));
        }

        protected override Bitmap Transform(IBitmapPool pool, Bitmap toTransform, int outWidth, int outHeight)
        {
            var cropped = TransformationUtils.CenterCrop(pool, toTransform, outWidth, outHeight);
            var input = Allocation.CreateFromBitmap(renderScript, cropped);
            var output = Allocation.CreateFromBitmap(renderScript, cropped);
            blur.SetRadius(radius);
            blur.SetInput(input);
            blur.ForEach(output);
            output.CopyTo(cropped);
            input.Dispose();
            output.Dispose();
            return cropped;
        }

        protected override void Dispose(bool disposing)
        {
            blur?.Dispose();
            blur = null;
            base.Dispose(disposing);
        }
    }
}
