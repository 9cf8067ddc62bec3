// Stand-in for the Android platform: android.renderscript's context, allocations and the intrinsic blur. The stand-in
// Bitmap holds no pixels, so a blur passes the bitmap through unchanged.
using Android.Content;
using Android.Graphics;

namespace Android.Renderscripts
{
    public class RenderScript : Java.Lang.Object
    {
        public static RenderScript Create(Context ctx) => new RenderScript();

        public void Destroy()
        {
        }
    }

    public class Element : Java.Lang.Object
    {
        public static Element U8_4(RenderScript rs) => new Element();
    }

    public class Allocation : Java.Lang.Object
    {
        public static Allocation CreateFromBitmap(RenderScript rs, Bitmap b) => new Allocation();

        public void CopyTo(Bitmap b)
        {
        }
    }

    public class ScriptIntrinsicBlur : Java.Lang.Object
    {
        public static ScriptIntrinsicBlur Create(RenderScript rs, Element e) => new ScriptIntrinsicBlur();

        public void SetRadius(float radius)
        {
        }

        public void SetInput(Allocation ain)
        {
        }

        public void ForEach(Allocation aout)
        {
        }
    }
}
