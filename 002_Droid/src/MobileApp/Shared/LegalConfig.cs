/*
 * Sets the age of majority at 18 years.
 */
namespace MobileApp.Shared
{
    public static class LegalConfig
    {
        public const int AgeOfMajority = 18;
    }
}
