/*
 * Two overloads build an Intent from access-token, external-browser and idle-timer flags; the
 * second also takes a web client type.
 */
using Android.App;
using Android.Content;

namespace Droid.Util
{
    public interface IActivityIntentConstructor
    {
        Intent CreateIntent(bool useAccessToken = false, bool forceExternalBrowser = false, bool disableIdleTimer = false);
        Intent CreateIntent(bool useAccessToken, bool forceExternalBrowser, bool disableIdleTimer, string webClientType);
    }
}
