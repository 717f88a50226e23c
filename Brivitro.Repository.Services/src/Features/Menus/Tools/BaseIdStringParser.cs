/*
 * Turns expanded node ids shaped like prefix_number into lists of numbers grouped by known prefix.
 * A subclass must fill objectIdentifiers before Parse runs, because Parse first creates an empty
 * list for every identifier; each known prefix is then a key even with no matches, and ids with an
 * unknown prefix are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.Repository.Services.Features.Menus.Tools;

public class BaseIdStringParser
{
    protected List<string> objectIdentifiers;

    public Dictionary<string, List<int>> Parse(IEnumerable<string> expandedNodeIds)
    {
        Dictionary<string, List<int>> results = BuildEmptyDictionary();

        if (expandedNodeIds == null)
        {
            return results;
        }

        foreach (var nodeId in expandedNodeIds)
        {
            // Matches only the last underscore, because the lookahead rejects an underscore
            // followed later by another; the capture group keeps it in the output, so "abc_def_12"
            // splits into "abc_def", "_", "12".
            string splitter = @"(_)(?!.*\1)";

            var splitNodeId = Regex.Split(nodeId, splitter).ToList();
            // A non-numeric tail leaves id at 0, and that 0 is still added when the prefix
            // matches.
            int.TryParse(splitNodeId[^1], out var id);

            string objectIdentifier = GetIdentifier(splitNodeId, objectIdentifiers);
            if (objectIdentifier != null)
            {
                results[objectIdentifier].Add(id);
            }
        }

        return results;
    }

    private string GetIdentifier(IEnumerable<string> result, IEnumerable<string> identifiers)
    {
        if (result == null && !identifiers.Contains(result.FirstOrDefault()))
        {
            return null;
        }

        // The first split piece equal to a known identifier wins; for "abc_def_12" only "abc_def"
        // can match, not "abc".
        return result.FirstOrDefault(x => identifiers.Contains(x));
    }

    private Dictionary<string, List<int>> BuildEmptyDictionary()
    {
        var results = new Dictionary<string, List<int>>();

        foreach (var identifier in objectIdentifiers)
        {
            results[identifier] = new List<int>();
        }

        return results;
    }
}
