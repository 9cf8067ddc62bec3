// Stand-in for the Android platform: the window manager service and a window's layout attributes. Nothing is drawn:
// a view's new layout is only kept.
namespace Android.Views
{
    public interface IWindowManager : Android.Runtime.IJavaObject
    {
        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params) => view.LayoutParameters = @params;
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }
    }
}
