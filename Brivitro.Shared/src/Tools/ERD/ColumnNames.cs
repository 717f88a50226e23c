/*
 * Builds display strings for column names from a path and a name, in plain, color-tagged and HTML
 * forms. Path and name are joined with a dot only when both are non-empty. The formatted forms
 * paint the path grey, with a custom color tag or an inline span style. An optional title follows
 * in parentheses. GetTextWithoutColorTags strips the tags that GetFormattedText adds.
 */
using System.Drawing;

namespace Brivitro.Shared.Tools.ERD
{
    public static class ColumnNames
    {
        private const string COLOR_TAG_OPEN = "<color=150,150,150>";
        private const string COLOR_TAG_CLOSE = "</color>";

        /// <summary>
        /// Examples: ("addr", "city") gives "addr.city"; ("addr", "") gives "addr"; (null, "id")
        /// gives "id".
        /// </summary>
        public static string GetFullName(string path, string name)
        {
            // strangely logic is flipped: when name is empty we are not adding "."
            path = string.IsNullOrEmpty(name) || string.IsNullOrEmpty(path) ? path : path + '.';
            return (string.IsNullOrEmpty(path) ? string.Empty : path) + name;
        }

        public static string GetFullName(string path, string name, string title)
        {
            if (!string.IsNullOrEmpty(title))
            {
                return GetFullName(path, name) + " (" + title + ")";
            }
            else
            {
                return GetFullName(path, name);
            }
        }

        /// <summary>
        /// The dot is added before the path is wrapped, so it lands inside the tag: ("addr",
        /// "city") gives "&lt;color=150,150,150&gt;addr.&lt;/color&gt;city".
        /// </summary>
        public static string GetFullNameFormatted(string path, string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                if (!string.IsNullOrEmpty(path))
                {
                    path += '.';
                }
            }
            path = GetFormattedText(path);
            return path + name;
        }

        public static string GetFormattedText(string text)
        {
            // An empty path yields no tags at all rather than an empty tag pair.
            if(string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return COLOR_TAG_OPEN + text + COLOR_TAG_CLOSE;
        }

        public static string GetFullNameFormatted(string path, string name, string title)
        {
            if (!string.IsNullOrEmpty(title))
            {
                return GetFullNameFormatted(path, name) + " (" + title + ")";
            }
            else
            {
                return GetFullNameFormatted(path, name);
            }
        }

        public static string GetFullNameFormattedForHtml(string path, string name)
        {
            // The null color makes the private overload fall back to grey 150,150,150.
            return GetFullNameFormattedForHtml(path, name, (Color?)null);
        }

        public static string GetFullNameFormattedForHtml(string path, string name, string title)
        {
            if (!string.IsNullOrEmpty(title))
            {
                // SecurityElement.Escape replaces the XML special characters, so a title
                // containing < or & cannot break the surrounding markup.
                return GetFullNameFormattedForHtml(path, name) + " (" + System.Security.SecurityElement.Escape(title) + ")";
            }
            else
            {
                return GetFullNameFormattedForHtml(path, name);
            }
        }

        private static string GetFullNameFormattedForHtml(string path, string name, Color? pathColor)
        {
            pathColor = pathColor ?? Color.FromArgb(150, 150, 150);
            // strangely logic is flipped: when name is empty we are not adding "."
            path = string.IsNullOrEmpty(name) || string.IsNullOrEmpty(path) ? path : path + '.';
            path = System.Security.SecurityElement.Escape(path);
            // The span is emitted only for a non-empty path, and the name is escaped separately:
            // ("addr", "city") gives <span style="color: rgb(150, 150, 150);">addr.</span>city.
            return (string.IsNullOrEmpty(path) ? string.Empty : $"<span style=\"" +
                $"color: rgb({pathColor.Value.R}, {pathColor.Value.G}, {pathColor.Value.B});\">{path}</span>") + System.Security.SecurityElement.Escape(name);
        }

        public static string GetFullNameFormattedForHtml(string path, string name, bool addDotBeforePath)
        {
            // With addDotBeforePath set, a non-empty path gets a leading dot: ("addr", "city",
            // true) puts ".addr." in the span. Null or empty paths pass through unchanged.
            return GetFullNameFormattedForHtml(string.IsNullOrEmpty(path) ? path : addDotBeforePath ? '.' + path : path, name);
        }

        public static string GetTextWithoutColorTags(string text)
        {
            // Null or whitespace-only text is returned as is.
            if(string.IsNullOrWhiteSpace(text))
            {
                return text;
            }
            // Only the exact grey tags from GetFormattedText are removed; color tags with other
            // values stay in the text.
            return text.Replace(COLOR_TAG_OPEN, string.Empty).Replace(COLOR_TAG_CLOSE, string.Empty);
        }
    }
}
