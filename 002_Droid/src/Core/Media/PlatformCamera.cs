/*
 * Defines the platform-neutral camera API: an existence check, an authorization query and a
 * request answered by callback, and image capture that reports through CaptureImageEventArgs. The
 * single Instance is a DroidCamera created when the type is first initialized.
 */
using System.Drawing;

namespace Core.Media
{
    public abstract class PlatformCamera
    {
        #region "Construction and Instance"
        protected PlatformCamera() { }
        private static PlatformCamera _Instance = new DroidCamera();
        public static PlatformCamera Instance { get { return _Instance; } }
        #endregion

        #region "Enums"
        public enum CameraAuthStatus
        {
            NotDetermined = 0,
            Denied = 1,
            Authorized = 2
        }
        #endregion

        #region "Members"
        public delegate void OnAuthorizationResponse(bool granted);

        public abstract bool CameraExists();

        public abstract void RequestAuthorization(OnAuthorizationResponse authResponse);

        public abstract CameraAuthStatus AuthorizationStatus();
        #endregion

        #region "Capture Image"
        public delegate void CaptureImageEvent(object s, CaptureImageEventArgs args);
        public class CaptureImageEventArgs
        {
            public bool Result { get; private set; }
            public object Image { get; private set; }
            public CaptureImageEventArgs(bool result, object image)
            {
                this.Result = result;
                this.Image = image;
            }
        };

        /// <summary>
        /// Completion arrives through callback, whose args carry a success flag and the image as an
        /// untyped object; the meaning of imageDest and platformContext is set by the subclass.
        /// </summary>
        public abstract void CaptureImage(object imageDest, object platformContext, CaptureImageEvent callback);
        #endregion
    }
}
