using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using Core.UI;
using MobileApp.Shared.Strings;
using Newtonsoft.Json;

namespace MobileApp.Shared.Notes
{
    /// <summary>
    /// A message's notes, drawn natively from their XML:
    /// <code>
    /// &lt;note background="1B2A3AFF"&gt;
    ///   &lt;text&gt;A block of text&lt;/text&gt;
    ///   &lt;link url="midaria://bible/esv/Acts/1#1,2"&gt;Acts 1:1-2&lt;/link&gt;
    /// &lt;/note&gt;
    /// </code>
    /// The blocks stack from the top at the width given, each wrapped to as many lines as its text needs. The
    /// background is RGBA in hex. A link's address opens in the external browser when it holds ma3eb=true and
    /// carries the user's token when it holds ma3ui=true (NoteStrings). A double tap adds a note of the user's at
    /// that place; the user's notes are kept per note address in the personal folder and put back on Create.
    /// </summary>
    public class Note
    {
        public class NoteStyle
        {
            public uint? mBackgroundColor;
        }

        public NoteStyle mStyle = new NoteStyle();

        /// <summary>Asked (title, message, answer) before one of the user's notes is deleted; true deletes it.</summary>
        public Action<string, string, Action<bool>> OnDeleteUserNote;

        // Sizes in units (turned into pixels): the font, the margin around the blocks and between them, a user's note.
        const float FontSize = 16, Margin = 16, UserNoteWidth = 240, UserNoteHeight = 48;
        const uint TextColor = 0xFFFFFFFF, LinkColor = 0x6CB4EEFF;

        static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        class Block
        {
            public PlatformLabel Label;
            public string Url;
        }

        /// <summary>One note of the user's: where it sits (pixels in the note) and what it says.</summary>
        class UserNote
        {
            public float X, Y;
            public string Text;
            [JsonIgnore] public PlatformView View;
            [JsonIgnore] public PlatformTextField Field;
        }

        readonly List<Block> Blocks = new List<Block>();
        readonly List<UserNote> UserNotes = new List<UserNote>();
        string Url;
        float Width;
        float ContentHeight;
        object MasterView;
        object PlatformContext;
        bool Created, Destroyed;

        static string PersonalPath(string url, string suffix)
        {
            var name = Core.Util.Strings.Parsers.ParseURLToFileName(url) + suffix;
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);
        }

        static string UserNotesPath(string url)
        {
            return PersonalPath(url, "_user_notes.json");
        }

        /// <summary>
        /// Gets the note (from the cache unless forceDownload, else from its address) off the UI thread, then lays
        /// it out into masterView and calls onComplete on the UI thread: true, or false with the error.
        /// </summary>
        public void Create(string url, int width, int height, object masterView, object platformContext, bool forceDownload, Action<bool, Exception> onComplete)
        {
            Url = url;
            Width = width;
            MasterView = masterView;
            PlatformContext = platformContext;

            Core.Threading.Util.PerformOnWorkerThread(async () =>
            {
                string xml = null;
                Exception error = null;
                try
                {
                    var cachePath = PersonalPath(url, ".cache");
                    if (forceDownload || !File.Exists(cachePath))
                    {
                        xml = await Http.GetStringAsync(url);
                        File.WriteAllText(cachePath, xml);
                    }
                    else
                    {
                        xml = File.ReadAllText(cachePath);
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }

                Core.Threading.Util.PerformOnUIThread(() =>
                {
                    // A note destroyed while it was downloading shows nothing and reports nothing.
                    if (Destroyed)
                    {
                        return;
                    }
                    if (error == null)
                    {
                        try
                        {
                            Build(XDocument.Parse(xml).Root);
                        }
                        catch (Exception e)
                        {
                            error = e;
                        }
                    }
                    onComplete?.Invoke(error == null, error);
                });
            });
        }

        void Build(XElement root)
        {
            var background = (string)root.Attribute("background");
            if (background != null)
            {
                background = background.TrimStart('#');
                mStyle.mBackgroundColor = uint.Parse(background.Length == 6 ? background + "FF" : background, System.Globalization.NumberStyles.HexNumber);
            }

            float margin = Core.Graphics.Util.UnitToPx(Margin);
            float charWidth = Core.Graphics.Util.UnitToPx(FontSize * 0.6f);
            float lineHeight = Core.Graphics.Util.UnitToPx(FontSize * 1.4f);
            float width = Width - margin * 2;
            int charsPerLine = Math.Max(1, (int)(width / charWidth));

            float y = margin;
            foreach (var element in root.Elements().Where(e => e.Name == "text" || e.Name == "link"))
            {
                var text = string.Join(" ", element.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
                var block = new Block { Url = element.Name == "link" ? (string)element.Attribute("url") : null };
                block.Label = PlatformLabel.Create(PlatformContext);
                block.Label.Text = text;
                block.Label.SetFont("Heebo-Regular", FontSize);
                block.Label.TextColor = block.Url != null ? LinkColor : TextColor;
                int lines = Math.Max(1, (text.Length + charsPerLine - 1) / charsPerLine);
                block.Label.Frame = new RectangleF(margin, y, width, lines * lineHeight);
                block.Label.AddAsSubview(MasterView);
                Blocks.Add(block);
                y += lines * lineHeight + margin;
            }
            ContentHeight = y;

            if (File.Exists(UserNotesPath(Url)))
            {
                foreach (var saved in JsonConvert.DeserializeObject<List<UserNote>>(File.ReadAllText(UserNotesPath(Url))))
                {
                    AddUserNote(saved.X, saved.Y, saved.Text);
                }
            }
            Created = true;
        }

        void AddUserNote(float x, float y, string text)
        {
            var note = new UserNote { X = x, Y = y };
            note.View = PlatformView.Create(PlatformContext);
            note.View.BackgroundColor = 0xFFF3B0FF;
            note.View.Frame = new RectangleF(x, y, Core.Graphics.Util.UnitToPx(UserNoteWidth), Core.Graphics.Util.UnitToPx(UserNoteHeight));
            note.View.AddAsSubview(MasterView);

            note.Field = PlatformTextField.Create(PlatformContext);
            note.Field.Placeholder = "Note";
            note.Field.Text = text;
            note.Field.Frame = new RectangleF(0, 0, note.View.Bounds.Width - Core.Graphics.Util.UnitToPx(64), note.View.Bounds.Height);
            note.Field.AddAsSubview(note.View.PlatformNativeObject);

            var delete = PlatformButton.Create(PlatformContext);
            delete.Text = "Delete";
            delete.Frame = new RectangleF(note.View.Bounds.Width - Core.Graphics.Util.UnitToPx(64), 0, Core.Graphics.Util.UnitToPx(64), note.View.Bounds.Height);
            delete.AddAsSubview(note.View.PlatformNativeObject);
            delete.ClickEvent = (PlatformButton button) =>
            {
                OnDeleteUserNote?.Invoke(NoteStrings.DELETE_HEADER, NoteStrings.DELETE_MESSAGE, (bool confirmed) =>
                {
                    if (confirmed && UserNotes.Remove(note))
                    {
                        note.View.RemoveAsSubview(MasterView);
                    }
                });
            };
            UserNotes.Add(note);
        }

        /// <summary>The address of the link under the point (pixels in the note), with its flags; null when no link is there.</summary>
        public string TouchesEnded(PointF point, out bool externalUrl, out bool includeUserToken)
        {
            var link = Blocks.FirstOrDefault(b => b.Url != null && b.Label.Frame.Contains(point));
            externalUrl = link != null && link.Url.Contains(NoteStrings.QUERY_PARAM_EXTERNAL_BROWSER);
            includeUserToken = link != null && link.Url.Contains(NoteStrings.QUERY_PARAM_FORWARD_USER_IDENTITY);
            return link?.Url;
        }

        /// <summary>Adds a note of the user's at the point, kept inside the note's width; false when one is already there.</summary>
        public bool DidDoubleTap(PointF point)
        {
            if (!Created || UserNotes.Any(n => n.View.Frame.Contains(point)))
            {
                return false;
            }
            AddUserNote(Math.Max(0, Math.Min(point.X, Width - Core.Graphics.Util.UnitToPx(UserNoteWidth))), point.Y, "");
            return true;
        }

        /// <summary>The height the note needs: its blocks, or lower when a note of the user's sits below them.</summary>
        public float GetNoteAbsoluteHeight()
        {
            return UserNotes.Select(n => n.View.Frame.Bottom + Core.Graphics.Util.UnitToPx(Margin)).Append(ContentHeight).Max();
        }

        /// <summary>Keeps the user's notes of a created note; with none left, the kept file goes.</summary>
        public void SaveState()
        {
            if (!Created)
            {
                return;
            }
            var path = UserNotesPath(Url);
            if (UserNotes.Count == 0)
            {
                File.Delete(path);
                return;
            }
            foreach (var note in UserNotes)
            {
                note.Text = note.Field.Text;
            }
            File.WriteAllText(path, JsonConvert.SerializeObject(UserNotes));
        }

        public void Destroy(object masterView)
        {
            Destroyed = true;
            foreach (var block in Blocks)
            {
                block.Label.RemoveAsSubview(masterView);
            }
            foreach (var note in UserNotes)
            {
                note.View.RemoveAsSubview(masterView);
            }
            Blocks.Clear();
            UserNotes.Clear();
            Created = false;
        }

        /// <summary>The note with the user's notes in place (by height), as HTML and as plain text.</summary>
        public void GetNotesForEmail(out string htmlStream, out string textStream)
        {
            var html = new StringBuilder();
            var text = new StringBuilder();
            var items = Blocks.Select(b => (Y: b.Label.Frame.Y, Text: b.Label.Text, b.Url, Mine: false))
                .Concat(UserNotes.Select(n => (Y: n.Y, Text: n.Field.Text, Url: (string)null, Mine: true)))
                .OrderBy(i => i.Y);
            foreach (var item in items)
            {
                var encoded = WebUtility.HtmlEncode(item.Text);
                if (item.Mine)
                {
                    html.Append("<p><i>My note: " + encoded + "</i></p>");
                    text.AppendLine("My note: " + item.Text);
                }
                else if (item.Url != null)
                {
                    html.Append("<p><a href=\"" + WebUtility.HtmlEncode(item.Url) + "\">" + encoded + "</a></p>");
                    text.AppendLine(item.Text + " (" + item.Url + ")");
                }
                else
                {
                    html.Append("<p>" + encoded + "</p>");
                    text.AppendLine(item.Text);
                }
            }
            htmlStream = html.ToString();
            textStream = text.ToString();
        }

        /// <summary>True when the user has kept notes of their own on the note at that address.</summary>
        public static bool HasUserNotes(string noteUrl)
        {
            var path = UserNotesPath(noteUrl);
            return File.Exists(path) && JsonConvert.DeserializeObject<List<UserNote>>(File.ReadAllText(path))?.Count > 0;
        }
    }
}
