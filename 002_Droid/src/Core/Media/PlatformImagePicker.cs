namespace Core.Media
{
    /// <summary>
    /// Picks an image from the device's library, the picker sibling of PlatformCamera. ImagePickerActivity casts
    /// Instance back to DroidImagePicker to report results.
    /// </summary>
    public abstract class PlatformImagePicker
    {
        #region "Construction and Instance"
        protected PlatformImagePicker() { }
        private static PlatformImagePicker _Instance = new DroidImagePicker();
        public static PlatformImagePicker Instance { get { return _Instance; } }
        #endregion

        #region "Pick Image"
        public delegate void PickImageEvent(object s, PickImageEventArgs args);
        public class PickImageEventArgs
        {
            public bool Result { get; private set; }
            /// <summary>
            /// Typed as object so the shared API names no platform image type.
            /// </summary>
            public object Image { get; private set; }
            public PickImageEventArgs(bool result, object image)
            {
                this.Result = result;
                this.Image = image;
            }
        };

        public abstract void PickImage(object platformContext, PickImageEvent callback);
        #endregion
    }
}
