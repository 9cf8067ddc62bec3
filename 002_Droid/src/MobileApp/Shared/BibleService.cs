namespace MobileApp.Shared
{
    /// <summary>
    /// Base service for retrieving the text of a Bible
    /// </summary>
    public abstract class BibleService
    {
        /// <summary>
        /// Receives the passage as HTML. BibleRenderer passes an empty string when no translation
        /// matched.
        /// </summary>
        public delegate void OnBibleResult(string htmlToRender);

        public abstract void RetrieveBiblePassage(string bibleAddress, OnBibleResult onResult);
    }
}
