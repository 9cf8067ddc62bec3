using Core.PlatformSpecific.Android;
using Core.Util.Strings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml;

namespace MobileApp.Shared
{
    /// <summary>
    /// Implements an offline bundled Bible, option-specified by friendly URL of form:
    /// bible-prefix/Book-Name/Chapter-Number#Verse-Numbers
    /// Example: niv/Acts/1#1,2,3
    /// </summary>
    public abstract class BundledBible : BibleService
    {
        public abstract string Bible_Prefix();
        protected abstract string Bible_Translation();
        protected abstract string Bible_AssetPath();
        protected abstract string Bible_CopyrightText();

        /// <summary>
        /// Drops the prefix by its length, splits the rest on '/', then splits the chapter on '#'
        /// and the verses on ','. Example: niv/Acts/1#1,2,3 gives book Acts, chapter 1 and verses
        /// 1, 2, 3; niv/Acts/1 leaves verseArr null. Any exception, such as an address shorter than
        /// the prefix, is swallowed and reported as false, and the out values may then be partly
        /// set.
        /// </summary>
        private bool FriendlyBibleUrlToParts(string friendlyBibleUrl, out string book, out string chapter, out string[] verseArr)
        {  
            book = string.Empty;
            chapter = string.Empty;
            verseArr = null;

            try
            {
                string link = friendlyBibleUrl.Substring(Bible_Prefix().Length);
                if (!string.IsNullOrWhiteSpace(link))
                {
                    var paths = link.Split('/');
                    // Exactly two segments are required, so niv/Acts or niv/Acts/1/2 is rejected.
                    if (paths.Length == 2)
                    {
                        book = paths[0];
                        chapter = paths[1];

                        bool valid = false;
                        if (!string.IsNullOrWhiteSpace(book) && !string.IsNullOrWhiteSpace(chapter))
                        {
                            var chapterAndVerses = chapter.Split('#');
                            if (chapterAndVerses.Length == 2)
                            {
                                chapter = chapterAndVerses[0];
                                verseArr = chapterAndVerses[1].Split(',');
                            }
                            // The chapter and every verse must pass IsNumeric; one bad verse
                            // rejects the whole address.
                            bool passNumericCheckForVerses = true;
                            if (verseArr != null)
                            {
                                foreach (string verse in verseArr)
                                {
                                    if (!verse.IsNumeric())
                                    {
                                        passNumericCheckForVerses = false;
                                        break;
                                    }
                                }
                            }
                            if (chapter.IsNumeric() && passNumericCheckForVerses)
                            {
                                valid = true;
                            }
                        }
                        if (valid)
                        {
                            return true;
                        }
                    }
                }
            }
            catch { }

            return false;
        }

        public override void RetrieveBiblePassage(string bibleAddress, OnBibleResult onResult)
        {
            // Stays empty when the address is invalid or no matching book is found, and onResult
            // then receives the empty string.
            string html = string.Empty;
            if (FriendlyBibleUrlToParts(bibleAddress, out string book, out string chapterNum, out string[] verseArr))
            {
                Book targetBook = new Book();
                using (var reader = new StreamReader(Global.AssetManager.Open(this.Bible_AssetPath())))
                {
                    using (var xmlReader = new XmlTextReader(reader))
                    {
                        // A null resolver stops the reader from fetching external resources the
                        // document refers to.
                        xmlReader.XmlResolver = null;
                        while (xmlReader.Read())
                        {
                            if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.Name == "b"))
                            {
                                var bookName = xmlReader.GetAttribute("n");
                                // Book names compare case-insensitively, and the loop keeps
                                // reading through the rest of the file after a match.
                                if(bookName.ToLower() == book.ToLower())
                                {
                                    var chapterList = ParseBook(xmlReader);
                                    targetBook.Name = bookName;
                                    targetBook.Chapters = chapterList;
                                }
                            }
                        }
                        // IsValid needs a name and at least one chapter, so an unknown book yields
                        // no HTML.
                        if (targetBook.IsValid())
                        {
                            // Parsed from text already checked as numeric; the title reuses the
                            // original chapter text.
                            int chapter = int.Parse(chapterNum);
                            var bookHTML = targetBook.GetHTML(chapter);
                            var title = "<h2>" + targetBook.Name + " " + chapterNum + " (" + Bible_Translation() + ")</h2>";
                            // The head loads jQuery, which the scroll script below relies on, and
                            // sets white text on a dark background.
                            var head = "<head><meta name=\"viewport\" content=\"width=device-width, shrink-to-fit=YES\"><script src=\"https://ajax.googleapis.com/ajax/libs/jquery/3.4.1/jquery.min.js\"></script><style type=\"text/css\">html {-webkit-text-size-adjust:none}body {font-family: Arial;color: white;background-color: #1C1C1C;}</style></head>";
                            var copyright = "<p style=\"text-align: center\"><small>" + Bible_CopyrightText() + "</small></p>";
                            string scrollAndFlashEffect = string.Empty;
                            string animStyle = string.Empty;
                            if (verseArr != null)
                            {
                                // Ids follow the pattern Chapter.GetHTML writes: for book 1 John,
                                // chapter 3, verse 16 the target is #book-1-john-3-16.
                                var targetEId = "#" + targetBook.NameAsHtmlId() + "-" + chapterNum + "-" + verseArr[0];
                                // After a 250 ms delay the page scrolls over 500 ms to the first
                                // listed verse.
                                scrollAndFlashEffect = "<script>$(document).ready(function () {$('html, body').delay( 250 ).animate( {scrollTop: ($('" + targetEId + "').offset().top )},500);});</script>";
                                string selectedColor = "#555;";
                                // Keyframes fade the background to the highlight color; prefixed
                                // copies cover WebKit and Mozilla engines.
                                animStyle = "<style>@-webkit-keyframes fade {to {background: " + selectedColor + "}}@-moz-keyframes fade {to {background: " + selectedColor + "}}@keyframes fade {to {background: " + selectedColor + "}}";
                                string selectors = string.Empty;
                                foreach (string verse in verseArr)
                                {
                                    selectors += "#" + targetBook.NameAsHtmlId() + "-" + chapterNum + "-" + verse + ",";
                                }
                                selectors = selectors.TrimEnd(',');
                                // Each listed verse gets the one-second fade, delayed half a
                                // second, and keeps the final color through forwards.
                                animStyle += selectors + "{-webkit-animation: fade 1s ease-in-out 0s forwards;-moz-animation: fade 1s ease-in-out 0s forwards;-o-animation: fade 1s ease-in-out 0s forwards;animation: fade 1s ease-in-out 0s forwards;animation-delay: .5s;}";
                                animStyle += "</style>";
                            }
                            html = "<html>" + head + "<body>" + animStyle + title + bookHTML + copyright + scrollAndFlashEffect + "</body></html>";
                        }
                    }
                }
            }
            onResult(html);
        }

        /// <summary>
        /// Called with the reader on a book element; collects chapter elements until the first end
        /// element it reads.
        /// </summary>
        private List<Chapter> ParseBook(XmlTextReader reader)
        {
            bool done = false;
            List<Chapter> chapterList = new List<Chapter>();

            while (reader.Read() && !done)
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == "c")
                        {
                            var chapter = ParseChapter(reader);
                            chapterList.Add(chapter);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        done = true;
                        break;
                    default:
                        break;
                }
            }

            return chapterList;
        }

        /// <summary>
        /// The n attribute must parse as an integer or int.Parse throws; verse elements are then
        /// gathered until an end element.
        /// </summary>
        private Chapter ParseChapter(XmlTextReader reader)
        {
            bool done = false;
            Chapter chapterOnDeck = new Chapter();

            var numText = reader.GetAttribute("n");
            chapterOnDeck.Number = int.Parse(numText);

            while (reader.Read() && !done)
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == "v")
                        {
                            var verse = ParseVerse(reader);
                            chapterOnDeck.Verses.Add(verse);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        done = true;
                        break;
                    default:
                        break;
                }
            }

            return chapterOnDeck;
        }

        /// <summary>
        /// Keeps the last text node read as the verse text and stops at the first end element it
        /// meets.
        /// </summary>
        private Verse ParseVerse(XmlTextReader reader)
        {
            bool done = false;
            Verse verseOnDeck = new Verse();

            var numText = reader.GetAttribute("n");
            verseOnDeck.Number = int.Parse(numText);

            while (reader.Read() && !done)
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Text:
                        verseOnDeck.Text = reader.Value;
                        break;
                    case XmlNodeType.EndElement:
                        done = true;
                        break;
                    default:
                        break;
                }
            }
            return verseOnDeck;
        }

        // Data model used by the parser
        public class Verse
        {
            public int Number { get; set; }
            public string Text { get; set; }
        }

        public class Chapter
        {
            /// <summary>
            /// Starting with an empty list lets the parser add verses without a null check.
            /// </summary>
            public Chapter()
            {
                Verses = new List<Verse>();
            }

            /// <summary>
            /// bookHtmlId is the book's id prefix from NameAsHtmlId.
            /// </summary>
            public string GetHTML(string bookHtmlId)
            {
                string html = string.Empty;
                foreach (var verse in Verses)
                {
                    // Each verse becomes a paragraph whose id joins bookHtmlId, chapter number and
                    // verse number with hyphens, the ids RetrieveBiblePassage targets.
                    html += "<p id=\"" + bookHtmlId + "-" + this.Number.ToString() + "-" + verse.Number.ToString() + "\"><strong>" + verse.Number.ToString() + " </strong>" + verse.Text + "</p>";
                }
                return html;
            }

            public int Number { get; set; }
            public List<Verse> Verses { get; set; }
        }

        public class Book
        {
            public bool IsValid()
            {
                if (this.Chapters.Count > 0 && !string.IsNullOrWhiteSpace(this.Name))
                {
                    return true;
                }
                return false;
            }

            public string NameAsHtmlId()
            {
                // Lower-cases the name and turns spaces into hyphens: Song of Songs becomes
                // book-song-of-songs.
                return "book-" + this.Name.ToLower().Replace(' ', '-');
            }

            public Book()
            {
                Chapters = new List<Chapter>();
            }

            public string GetHTML(int chapterNum)
            {
                string html = string.Empty;
                // A positive number renders that chapter only, or nothing if absent; zero or a
                // negative number renders every chapter in order.
                if (chapterNum > 0)
                {
                    var targetChapter = Chapters.Where(c => c.Number == chapterNum).FirstOrDefault();
                    if (targetChapter != null)
                    {
                        html = targetChapter.GetHTML(this.NameAsHtmlId());
                    }
                }
                else
                {
                    foreach (var chapter in this.Chapters)
                    {
                        html += chapter.GetHTML(this.NameAsHtmlId());
                    }
                }
                return html;
            }

            public string Name { get; set; }
            public List<Chapter> Chapters { get; set; }
        }
    }

    // NIV
    public class BibleNIV : BundledBible
    {
        public override string Bible_Prefix()
        {
            // The slash is part of the prefix, so its length removes both the code and the
            // separator from the address.
            return "niv/";
        }
        protected override string Bible_Translation()
        {
            return "NIV";
        }
        protected override string Bible_CopyrightText()
        {
            return "Holy Bible, New International Version®, NIV® Copyright ©1973, 1978, 1984, 2011 by Biblica, Inc.® Used by permission. All rights reserved worldwide.";
        }
        protected override string Bible_AssetPath()
        {
            return "Bibles/bible_niv.xml";
        }
    }

    // MSG
    public class BibleMSG : BundledBible
    {
        public override string Bible_Prefix()
        {
            return "msg/";
        }
        protected override string Bible_Translation()
        {
            return "MSG";
        }
        protected override string Bible_CopyrightText()
        {
            return "Copyright © 1993, 2002, 2018 by Eugene H. Peterson";
        }
        protected override string Bible_AssetPath()
        {
            return "Bibles/bible_msg.xml";
        }
    }

}
