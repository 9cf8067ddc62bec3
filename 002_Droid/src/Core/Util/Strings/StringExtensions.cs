using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Core.Util.Strings
{
    public static class StringExtensions
    {
        /// <summary>
        /// Keeps only the digits, so "(555) 123-4567" gives "5551234567".
        /// </summary>
        public static string AsNumeric(this string text)
        {
            return text == null ? string.Empty : new string(text.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Formats the digits of a US number: ten digits as "(555) 123-4567", seven as "123-4567".
        /// Any other count gives the digits unformatted.
        /// </summary>
        public static string AsPhoneNumber(this string text)
        {
            var digits = text.AsNumeric();
            if (digits.Length == 10)
                return string.Format("({0}) {1}-{2}", digits.Substring(0, 3), digits.Substring(3, 3), digits.Substring(6));
            if (digits.Length == 7)
                return string.Format("{0}-{1}", digits.Substring(0, 3), digits.Substring(3));
            return digits;
        }

        public static bool IsEmailFormat(string text)
        {
            return !string.IsNullOrWhiteSpace(text) && Regex.IsMatch(text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// True for a non-empty string of digits only.
        /// </summary>
        public static bool IsNumeric(this string text)
        {
            return !string.IsNullOrEmpty(text) && text.All(char.IsDigit);
        }

        /// <summary>
        /// The extension of the address's path, lower case and with its dot (".m3u8"); the query
        /// and fragment are ignored. Empty when the path has none.
        /// </summary>
        public static string FileExtensionFromURL(this string url)
        {
            if (string.IsNullOrEmpty(url))
                return string.Empty;
            var path = url.Split('?', '#')[0];
            return Path.GetExtension(path).ToLowerInvariant();
        }
    }

    public static class Parsers
    {
        /// <summary>
        /// Turns an address into a name safe for a file: the scheme is dropped and every character
        /// other than a letter, digit, '.', '-' or '_' becomes '_'.
        /// </summary>
        public static string ParseURLToFileName(string url)
        {
            var name = Regex.Replace(url ?? string.Empty, "^[a-zA-Z][a-zA-Z0-9+.-]*://", string.Empty);
            return Regex.Replace(name, @"[^A-Za-z0-9._-]", "_");
        }
    }

    public static class Helper
    {
        /// <summary>
        /// "AssistantCoach" gives "Assistant Coach".
        /// </summary>
        public static string PascalToTitleCase(string text)
        {
            return Regex.Replace(text ?? string.Empty, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
    }
}
