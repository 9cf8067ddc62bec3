namespace Core.UI
{
    /// <summary>
    /// Base of the cross-platform UI wrappers. Init runs once when the app starts and keeps the
    /// application's context, in which wrappers created without a context of their own make their views.
    /// </summary>
    public abstract class PlatformBaseUI
    {
        protected static global::Android.Content.Context PlatformContext { get; private set; }

        public static void Init()
        {
            PlatformContext = global::Android.App.Application.Context;
        }
    }
}
