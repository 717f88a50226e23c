/*
 * Checks a URL against three rules in order and returns its normalized absolute form, throwing
 * ArgumentException at the first rule it fails.
 */
using System;
using System.Text.RegularExpressions;

namespace Brivitro.Repository.Services.Features.Configuration.Tools
{
    public static class UrlHelper
    {
        public static string ValidateUrl(string url)
        {
            // Null or empty input is allowed and returns null instead of throwing.
            if (String.IsNullOrEmpty(url))
            {
                return null;
            }

            bool isCorrectStarted = url.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                 || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase);

            if (!isCorrectStarted)
            {
                // incorrect start
                throw new ArgumentException("Given url: '" + url + "' should start with http:// or https://.");
            }

            // The last character must be a digit, word character or slash, so a URL ending in a
            // dot, question mark or hyphen is rejected.
            bool isCorrectEnded = Regex.Match(url, @"[\d\w\/]$").Success;

            if (!isCorrectEnded)
            {
                // incorrect end
                throw new ArgumentException("Given url: '" + url + "' is incorrectly ended.");
            }

            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                //incorrect syntax
                throw new ArgumentException("Given url: '" + url + "' is not valid.");
            }

            // The returned text can differ from the input, since Uri normalizes it, for instance
            // by lowercasing the scheme and host.
            return uri.AbsoluteUri;
        }
    }
}
