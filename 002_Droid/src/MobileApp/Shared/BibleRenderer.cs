/*
 * Sends each bible address to the bundled translation whose prefix it carries. Init fills the list
 * of bundled bibles. RetrieveBiblePassage decodes the address, strips the scheme prefix and hands
 * it to the first bible whose prefix matches. When nothing matches it calls back with an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace MobileApp.Shared
{
    public static class BibleRenderer
    {
        private static List<BundledBible> BundledBibles = new List<BundledBible>();

        public static void Init()
        {
            // Until Init runs the list is empty, so every lookup ends in the empty-string
            // callback.
            BundledBibles.Add(new BibleNIV());
            BundledBibles.Add(new BibleMSG());
            BundledBibles.Add(new BibleESV());
            BundledBibles.Add(new BibleNLT());
            BundledBibles.Add(new BibleNASB());
        }

        public static void RetrieveBiblePassage(string bibleAddress, BibleService.OnBibleResult onResult)
        {
            var found = false;
            // Decoding comes before the prefix check, so escaped characters anywhere in the
            // address, the scheme included, are compared in decoded form.
            bibleAddress = HttpUtility.UrlDecode(bibleAddress);
            var prefix = "midaria://bible/";

            if (bibleAddress.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                bibleAddress = bibleAddress.Substring(prefix.Length);
                foreach (var bundledBible in BundledBibles)
                {
                    if (bibleAddress.StartsWith(bundledBible.Bible_Prefix(), StringComparison.OrdinalIgnoreCase))
                    {
                        // The address passed on still starts with the bible's own prefix; for
                        // example, "esv/john 3:16" goes to BibleESV unchanged.
                        bundledBible.RetrieveBiblePassage(bibleAddress, onResult);
                        found = true;
                        break;
                    }
                }
            }

            if (!found)
            {
                onResult(string.Empty);
            }
        }
    }
}
