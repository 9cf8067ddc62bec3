namespace MobileApp.Shared
{
    public class BibleESV : BundledBible
    {
        /// <summary>
        /// BibleRenderer matches this prefix, case-insensitively, against an address after the
        /// scheme prefix has been removed.
        /// </summary>
        public override string Bible_Prefix()
        {
            return "esv/";
        }

        protected override string Bible_Translation()
        {
            return "ESV";
        }

        protected override string Bible_CopyrightText()
        {
            return "The Holy Bible, English Standard Version. ESV® Text Edition: 2016. Copyright © 2001 by Crossway Bibles, a publishing ministry of Good News Publishers.";
        }

        protected override string Bible_AssetPath()
        {
            return "Bibles/bible_esv.xml";
        }
    }
}
