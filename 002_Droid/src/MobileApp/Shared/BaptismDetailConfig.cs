/*
 * Caps the number of baptism dates returned at six.
 */
namespace MobileApp.Shared
{
    public static class BaptismDetailConfig
    {
        public const int MaxDatesReturned = 6;
    }
}
