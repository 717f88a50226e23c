/*
 * Resolves a URL's host through DNS and returns the leading letters-and-digits token of the host
 * name that the lookup reports.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Brivitro.SalesforceConnector
{
    public static class SalesforceRegionLookup
    {
        public static string InstanceUrlToRegion(string url)
        {
            Uri uri = new Uri(url);
            // The match is anchored at the start, so "ab12c.x.com" gives "ab12c", while a name
            // that doesn't fit gives an empty string.
            return Regex.Match(
                Dns.GetHostEntry(
                    uri.Host
                ).HostName,
                "^([a-zA-Z]{2,3}[0-9]{1,3}[a-zA-Z]{0,1})"
            ).Value;
        }
    }
}
