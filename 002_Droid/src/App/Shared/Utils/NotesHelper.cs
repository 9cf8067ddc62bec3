/*
 * Stores and checks per-note user state in device storage, keyed by the note URL. The save and the
 * check derive the same file path from the URL, so a blob written by SaveUserNoteFile is what
 * HasUserNotes later reads, except for URLs containing .xml, which are checked through Note
 * instead.
 */
using System;
using System.IO;
using MobileApp.Shared.Notes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace App.Shared.Utils
{
    public class NotesHelper
    {

        private const string NoteSaveStateSuffix = "_user_note.dat";

        public static string NoteStateFileNameFromURL(string noteURL)
        {
            var noteFileNameWithoutPath = Core.Util.Strings.Parsers.ParseURLToFileName(noteURL);

            var storePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(storePath, noteFileNameWithoutPath) + NoteSaveStateSuffix;
        }

        public static bool HasUserNotes(string noteURL)
        {
            if (string.IsNullOrWhiteSpace(noteURL))
            {
                return false;
            }
            if (noteURL.Contains(".xml"))
            {
                return Note.HasUserNotes(noteURL);
            }
            bool hasUserNotes = false;

            JObject jsonUserNote = null;
            string filePath = NoteStateFileNameFromURL(noteURL);
            if (File.Exists(filePath))
            {
                using (var reader = new StreamReader(filePath))
                {
                    // Only the first line is read, so a saved blob must be single-line JSON; a
                    // parse failure leaves the object null and the result false.
                    string jsonState = reader.ReadLine();
                    try
                    {
                        jsonUserNote = JsonConvert.DeserializeObject<JObject>(jsonState);
                    }
                    catch { }
                }
            }

            if (jsonUserNote != null)
            {
                // The simn value must be a boolean or text such as true; a missing or other value
                // leaves hasUserNotes false.
                var hasUserNotesText = (jsonUserNote["simn"] as JValue)?.Value?.ToString();
                bool.TryParse(hasUserNotesText, out hasUserNotes);
            }
            return hasUserNotes;
        }

        public static void SaveUserNoteFile(string noteURL, string noteStateBlob)
        {
            if (!string.IsNullOrWhiteSpace(noteStateBlob))
            {
                string filePath = NoteStateFileNameFromURL(noteURL);
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    // Passing false overwrites the file, replacing any earlier state rather than
                    // appending to it.
                    using (StreamWriter outputFile = new StreamWriter(filePath, false))
                    {
                        outputFile.WriteLine(noteStateBlob);
                    }
                }
            }
        }
    }
}
