/*
 * Sets the number of For You items to ten.
 */
namespace MobileApp.Shared
{
    public static class ForYouConfig
    {
        public const int NumItems = 10;
    }
}
