namespace MobileApp.Shared
{
    public class BibleNLT : BundledBible
    {
        /// <summary>
        /// The trailing slash stops a prefix from matching a longer code that happens to start with
        /// the same letters.
        /// </summary>
        public override string Bible_Prefix()
        {
            return "nlt/";
        }

        protected override string Bible_Translation()
        {
            return "NLT";
        }

        protected override string Bible_CopyrightText()
        {
            return "Holy Bible, New Living Translation, copyright © 1996, 2004, 2015 by Tyndale House Foundation. Used by permission of Tyndale House Publishers, Inc., Carol Stream, Illinois 60188. All rights reserved.";
        }

        protected override string Bible_AssetPath()
        {
            return "Bibles/bible_nlt.xml";
        }
    }
}
