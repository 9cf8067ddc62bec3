/*
 * A three-way autocorrect setting: platform default, off, or on.
 */
namespace Core.UI
{
    public enum AutoCorrectionType
    {
        Default,
        No,
        Yes
    }
}
