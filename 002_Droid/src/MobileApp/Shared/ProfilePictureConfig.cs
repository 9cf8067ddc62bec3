/*
 * Sets the profile picture MaxWidth to 400, stored as a float.
 */
namespace MobileApp.Shared
{
    public static class ProfilePictureConfig
    {
        public const float MaxWidth = 400;
    }
}
