/*
 * Strips a data-URI style prefix so only the Base64 payload remains, e.g.
 * "data:text/plain;base64,XYZ" gives "XYZ".
 */
using System;
using System.Linq;

namespace Brivitro.AccountLicense.Tools
{
    public static class Base64Reader
    {
        public static string TakeBase64Content(string input)
        {
            if (string.IsNullOrEmpty(input)) return string.Empty;

            // Input without the marker is returned as is, and null becomes empty.
            if (!input.Contains("base64,")) return input;

            // If the marker occurs more than once, only the text after the last one is kept; a
            // trailing marker yields an empty string.
            return input.Split("base64,", StringSplitOptions.None).LastOrDefault();
        }
    }
}
