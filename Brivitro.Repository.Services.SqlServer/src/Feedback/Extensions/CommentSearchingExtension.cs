/*
 * Extracts user ids from mention tokens in comment text and returns them in order of appearance,
 * with duplicates kept. The token is matched whether its angle brackets are literal or
 * HTML-encoded as &lt; and &gt;, and null or empty text gives an empty list.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Extensions;

public static class CommentSearchingExtension
{
    public static List<int> GetMentionedUsers(string comment)
    {
        var tags = new List<int>();

        if (string.IsNullOrEmpty(comment))
        {
            return tags;
        }

        // The pattern has one capturing group, the run of digits, so Groups[1] of each match holds
        // the user id.
        var regularExpression = new Regex(@"(?:(?:&lt;)|<)#BRIVITRO_MENTION_USER_([0-9]+)#(?:(?:&gt;)|>)");

        MatchCollection matches = regularExpression.Matches(comment);

        foreach (Match match in matches)
        {
            if (match.Groups.Count == 2)
            {
                // A digit run too large for int makes int.Parse throw, so one oversized token
                // fails the whole call.
                tags.Add(int.Parse(match.Groups[1].Value));
            }
        }

        return tags;
    }
}
