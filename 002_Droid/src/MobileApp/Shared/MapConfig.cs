/*
 * Holds 1609, the number of meters in one mile, under MetersToMiles.
 */
namespace MobileApp.Shared
{
    public static class MapConfig
    {
        public const float MetersToMiles = 1609f;
    }
}
