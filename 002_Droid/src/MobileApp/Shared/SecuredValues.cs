namespace MobileApp.Shared
{
    /// <summary>
    /// This class holds any secrets that we don't want in Github..
    /// </summary>
    public class SecuredValues
    {
        public const string RockMobileAppAuthorizationKey =
                #if APP_STORE
                    "YOUR_APP_STORE_AUTHORIZATION_KEY";
                #elif INTERNAL_RELEASE            
                    "YOUR_INTERNAL_RELEASE_AUTHORIZATION_KEY";
                #else
                    "ReleaseKey_x";
                #endif
    }
}
