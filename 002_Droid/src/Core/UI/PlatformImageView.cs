using System.IO;
using Android.Widget;

namespace Core.UI
{
    /// <summary>A picture (an ImageView) shown from the image file's bytes.</summary>
    public class PlatformImageView : PlatformBaseUI
    {
        ImageView View { get; set; }

        MemoryStream image;

        public static PlatformImageView Create(object platformContext)
        {
            return new PlatformImageView { View = new ImageView(ContextFor(platformContext)) };
        }

        protected override object getPlatformNativeObject()
        {
            return View;
        }

        /// <summary>Setting it decodes the picture into the view (none for null).</summary>
        public MemoryStream Image
        {
            get { return image; }
            set
            {
                image = value;
                View.SetImageBitmap(value == null ? null : Android.Graphics.BitmapFactory.DecodeStream(value));
            }
        }
    }
}
