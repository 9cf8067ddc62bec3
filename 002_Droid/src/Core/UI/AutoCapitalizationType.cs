/*
 * A platform-neutral choice of how typed text is capitalized: none, words, sentences or all.
 */
namespace Core.UI
{
    public enum AutoCapitalizationType
    {
        None,
        Words,
        Sentences,
        All
    }
}
