using System;

namespace App.Shared.Network.API.Model
{
    /// <summary>
    /// An unset AccessTokenExpiration defaults to DateTime.MinValue, which is already past, so the
    /// token reads as expired.
    /// </summary>
    [Serializable]
    public class LoginResponseModel
    {
        /// <summary>
        /// The plain-text access token to use for authorized requests
        /// </summary>
        public string AccessToken;

        /// <summary>
        /// When the access token expires, without renewal, i.e. only use this token between now and that DateTime.
        /// </summary>
        public DateTime AccessTokenExpiration;
    }
}
