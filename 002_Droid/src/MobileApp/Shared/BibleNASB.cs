namespace MobileApp.Shared
{
    public class BibleNASB : BundledBible
    {
        /// <summary>
        /// BibleRenderer compares this prefix, ignoring case, with the start of each address that
        /// has lost its scheme prefix.
        /// </summary>
        public override string Bible_Prefix()
        {
            return "nasb/";
        }

        protected override string Bible_Translation()
        {
            return "NASB";
        }

        protected override string Bible_CopyrightText()
        {
            return "Copyright © 1960, 1962, 1963, 1968, 1971, 1972, 1973, 1975, 1977, 1995 by The Lockman Foundation";
        }

        protected override string Bible_AssetPath()
        {
            return "Bibles/bible_nasb.xml";
        }
    }
}
