/*
 * Caps the number of series returned for an experience detail at twelve.
 */
namespace MobileApp.Shared
{
    public static class ExperienceDetailConfig
    {
        public const int MaxSeriesReturned = 12;
    }
}
