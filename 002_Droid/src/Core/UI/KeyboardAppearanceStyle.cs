/*
 * Light or dark keyboard look; GeneralConfig picks Dark for iOS.
 */
namespace Core.UI
{
    public enum KeyboardAppearanceStyle
    {
        Light,
        Dark
    }
}
