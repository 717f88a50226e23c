/*
 * Static helpers that turn raw database values (null, DBNull or boxed objects) into nullable
 * strings, ints, dates and bools, and prepare text for display or XML. Every string conversion
 * goes through ToString, which rewrites lone LF characters as CRLF. ToStringWithoutBrackets then
 * strips enclosing parentheses. ReaderValueToString looks up the column by name before indexing
 * the reader. The HTML helpers decide whether HTML content is kept, wrap it as CDATA in an
 * element, and can embed plain text in an XHTML page with its line breaks turned into <br/>. The
 * class keeps no state, so calls can come in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Brivitro.DataProcessing.Classes
{
    public static class PrepareValue
    {
        public static string ToStringWithoutBrackets(object value)
        {
            if (value is DBNull || value == null)
            {
                return null;
            }

            // The value is converted to a string and has its newlines normalized before
            // parentheses are removed, so "(a\nb)" becomes "a\r\nb".
            return RemoveBrackets(ToString(value.ToString()));
        }

        private static string RemoveBrackets(string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return value;
            }
            var result = value;
            // Each pass drops one leading "(" and one trailing ")", so "((x))" becomes "(x)" and
            // then "x". The two characters are not checked as a matching pair, so "(a)(b)" becomes
            // "a)(b". The whitespace test ends the loop once "()" has shrunk to an empty string.
            while (!string.IsNullOrWhiteSpace(result)
                && result.StartsWith("(")
                && result.EndsWith(")"))
            {
                result = result.Substring(1);
                // Substring(1) already removed the first character, so the last character is now
                // at Length - 1.
                result = result.Remove(result.Length - 1);
            }

            return result;
        }

        public static string ToString(object value)
        {
            if (value is DBNull || value == null)
            {
                return null;
            }

            // Null and DBNull give null, not an empty string. Callers can therefore tell a missing
            // value from an empty one.
            return FixNewLineChars(value.ToString());
        }

        public static string ReaderValueToString(IDataReader reader, string column)
        {
            try
            {
                // If the column name is not found, the method returns null and does not index the
                // reader. The catch turns any other failure into null as well.
                if (!HasReaderColumn(reader, column))
                {
                    return null;
                }
                return ToString(reader[column]);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static bool HasReaderColumn(IDataReader reader, string column)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {

                // This is a linear scan over every field, and the name match ignores case. For
                // example, "NAME" finds a column called "Name".
                if (reader.GetName(i).Equals(column, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        public static int? ToInt(object value)
        {
            if (value is DBNull || value == null)
            {
                return null;
            }

            try
            {
                // Convert.ToInt32 rounds fractional numbers half to even, so 2.5 gives 2 and 3.5
                // gives 4. Text that can't be parsed, or a value beyond the Int32 range, gives
                // null.
                return Convert.ToInt32(value);
            }
            catch
            {
                return null;
            }
        }

        public static DateTime? ToDateTime(object value)
        {
            if (value is DBNull || value == null)
            {
                return null;
            }

            try
            {
                // Strings are parsed using the current culture, so the same text can give
                // different dates on different machines. A string that can't be parsed gives null.
                return Convert.ToDateTime(value);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Converts value to bool. DBNull will be converted to false. 
        /// </summary>
        public static bool ToBool(object value)
        {
            if (value is DBNull)
            {
                return false;
            }
            // Only a value equal to exactly 1 (or boxed true) gives true, so 2 gives false.
            // Convert.ToInt32(null) is 0, so null gives false. A non-numeric string throws,
            // because the call has no catch.
            if (Convert.ToInt32(value) != 1)
            {
                return false;
            }

            return true;
        }

        public static string SetDateTimeWithFormatting(object value)
        {
            // A value that can't be converted gives an empty string, because the null
            // Nullable<DateTime> prints as empty. Otherwise the current culture's default date and
            // time format is used.
            return PrepareValue.ToDateTime(value).ToString();
        }

        public static string SetDateWithFormatting(object value)
        {
            // This body is identical to SetDateTimeWithFormatting, so the result also includes the
            // time.
            return PrepareValue.ToDateTime(value).ToString();
        }

        public static string CreateNameDisplayed(object name, object titleObj)
        {
            string title = ToString(titleObj);
            if (!string.IsNullOrEmpty(title))
            {
                // Given name "Smith" and title "Dr", this gives "Smith (Dr)". This branch appends
                // name as it is, without newline normalization.
                return new StringBuilder().Append(name).Append(" (").Append(title).Append(")").ToString();
            }
            else
            {
                // Without a title, a null or DBNull name gives null.
                return ToString(name);
            }
        }

        public static string GetHtmlText(string plainText, string htmlText)
        {
            if (htmlText == null)
            {
                return String.Empty;
            }

            // HTML is kept when the plain text has any non-whitespace content, or when the HTML
            // contains an image or table tag. This lets picture-only or table-only content survive
            // an empty plain-text value. The Contains checks are case-sensitive.
            if (!String.IsNullOrEmpty(plainText?.Trim())
                || htmlText.Contains("<img")
                || htmlText.Contains("<table"))
            {
                return htmlText;
            }

            return String.Empty;
        }

        public static XElement HtmlTextToXml(string htmlText)
        {
            XElement element = null;

            // A null or empty input returns a null element, not an empty one.
            if (!string.IsNullOrEmpty(htmlText))
            {
                try
                {
                    element = new XElement("HtmlContent", new XCData(htmlText));
                }
                catch (Exception)
                {
                    // If building the element fails, text that already starts with a doctype is
                    // retried unchanged. Any other text is first wrapped in a full XHTML page.
                    if (htmlText.StartsWith("<!DOCTYPE html"))
                    {
                        element = new XElement("HtmlContent", new XCData(htmlText));
                    }
                    else
                    {
                        element = new XElement("HtmlContent", new XCData(FixDescription(htmlText)));
                    }
                }
            }
            return element;
        }

        public static string FixDescription(string descriptionValue)
        {
            if (String.IsNullOrEmpty(descriptionValue))
            {
                return descriptionValue;
            }
            // The doubled braces in the style block are literal braces inside the interpolated
            // string. The input is inserted into the span unencoded, with only its line breaks
            // changed.
            return $@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
                <html xmlns=""http://www.w3.org/1999/xhtml"">
                    <head>
                        <meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" /><title>
                        </title>
                        <style type=""text/css"">
                            .cs2654AE3A{{text-align:left;text-indent:0pt;margin:0pt 0pt 0pt 0pt}}
                            .cs416E45A4{{color:#000000;background-color:transparent;font-family:'Segoe UI';font-size:10pt;font-weight:normal;font-style:normal;}}
                        </style>
                    </head>
                    <body>
                        <p class=""cs2654AE3A""><span class=""cs416E45A4"">{AddBreakLines(descriptionValue)}</span></p></body>
                </html>";
        }

        public static string FixNewLineChars(string value)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            // The negative lookbehind matches only an LF with no CR before it. For example,
            // "a\nb\r\nc" becomes "a\r\nb\r\nc", and a lone CR is left as it is.
            var regExp = new Regex("(?<!\r)\n");
            return regExp.Replace(value, "\r\n");
        }

        private static string AddBreakLines(string descriptionValue)
        {
            StringBuilder builder = new StringBuilder(descriptionValue);
            // CRLF is replaced first so that it becomes one <br/> rather than two.
            builder.Replace("\r\n", "<br/>")
                .Replace("\r", "<br/>")
                .Replace("\n", "<br/>");

            return builder.ToString();
        }

        /// <summary>
        /// This removes whitespace everywhere in the string, not only at its ends: "a b\tc" gives
        /// "abc". A null input throws.
        /// </summary>
        public static string TrimAllWithInplaceCharArray(string str)
        {
            var len = str.Length;
            var src = str.ToCharArray();
            int dstIdx = 0;
            // dstIdx never exceeds i, so writing into the same array never overwrites a character
            // that has not yet been read.
            for (int i = 0; i < len; i++)
            {
                var ch = src[i];

                switch (ch)
                {
                    case '\u0020':
                    case '\u00A0':
                    case '\u1680':
                    case '\u2000':
                    case '\u2001':
                    case '\u2002':
                    case '\u2003':
                    case '\u2004':
                    case '\u2005':
                    case '\u2006':
                    case '\u2007':
                    case '\u2008':
                    case '\u2009':
                    case '\u200A':
                    case '\u202F':
                    case '\u205F':
                    case '\u3000':
                    case '\u2028':
                    case '\u2029':
                    case '\u0009':
                    case '\u000A':
                    case '\u000B':
                    case '\u000C':
                    case '\u000D':
                    case '\u0085':
                        continue;
                    default:
                        src[dstIdx++] = ch;
                        break;
                }
            }
            // Only the first dstIdx characters are kept; the rest of the array holds leftover
            // characters.
            return new string(src, 0, dstIdx);
        }
    }
}
