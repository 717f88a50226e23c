/*
 * Converts between object types and the string ids of folder nodes in the menu tree, and decides
 * whether a folder starts expanded. GetMenuParentId builds a folder id from a type: TERM_ plus
 * subtype plus F for terms, a data-source type's folder identifier, or the upper-case type plus F.
 * The Decode methods read such ids back into object types or term subtypes. IsFolderExpanded
 * matches GetMenuParentId's result against the ids the caller reports as expanded.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Menus.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Shared.Enums;
using Text = System.Text;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Tools;

public static class ContainerItemNodeTools
{
    /// <summary>
    /// Returns true when ExpandAllNodes is set, or when the filter has values and there is at least
    /// one expanded id; otherwise the folder's own id must be among ExpandedNodesIds. Null
    /// parameters, an empty object type or no expanded ids give false unless ExpandAllNodes is
    /// true.
    /// </summary>
    public static bool IsFolderExpanded(string objectType, ContainerTreeParameters treeParameters, bool isTerm = false)
    {
        if (treeParameters?.ExpandAllNodes != true
            && (string.IsNullOrEmpty(objectType) || treeParameters == null
            || treeParameters.ExpandedNodesIds == null
            || treeParameters.ExpandedNodesIds.Any() == false))
            return false;
        // With expand-all off and no filter values, the answer rests on an exact, case-sensitive
        // match of the folder id, e.g. term subtype "abc" must appear as "TERM_ABCF".
        if (treeParameters.ExpandAllNodes == false
           && ((treeParameters.Filter?.Values?.Any()).GetValueOrDefault()) == false)
            return treeParameters.ExpandedNodesIds
                .Any(x => x.Equals(GetMenuParentId(objectType, isTerm)));
        return true;
    }

    /// <summary>
    /// Terms get TERM_ plus the upper-case subtype plus F. DATABASE and REPORTING share DATABASEF.
    /// A registered data-source object type uses its upper-cased FolderIdentifier, and any other
    /// type is upper-cased with F appended. An empty type gives an empty string.
    /// </summary>
    public static string GetMenuParentId(string type, bool isTerm = false)
    {
        if (string.IsNullOrEmpty(type)) return string.Empty;
        if (isTerm) return $"TERM_{type.ToUpper()}F";

        //nested nodes under global section
        var dynamicTreeNodeModel = ObjectTypeHandler.GetAllDataSourceObjectTypes().FirstOrDefault(x => x.ObjectType.Equals(SharedObjectTypeEnum.StringToType(type)));

        // Compared case-sensitively, so only these exact upper-case spellings map to the shared
        // database folder.
        if (type.Equals("DATABASE") || type.Equals("REPORTING"))
        {
            return "DATABASEF";
        }

        return dynamicTreeNodeModel == null ? $"{type.ToUpper()}F" : dynamicTreeNodeModel.FolderIdentifier.ToUpper() ?? "";
    }

    /// <summary>
    /// Resolves only part of what GetMenuParentId produces: any TERM_ id is a term, and an id equal
    /// to an upper-cased data-source FolderIdentifier gives that type. Anything else, including
    /// plain type-plus-F ids and lower-case ids, gives null.
    /// </summary>
    public static SharedObjectTypeEnum.ObjectType? DecodeMenuParentIdToObjectType(string menuParentId)
    {
        if (string.IsNullOrEmpty(menuParentId)) 
            return null;

        if (menuParentId.StartsWith("TERM_"))
        {
            return SharedObjectTypeEnum.ObjectType.Term;
        }

        //nested nodes under global section
        var dynamicTreeNodeModel = ObjectTypeHandler.GetAllDataSourceObjectTypes().FirstOrDefault(x => x.FolderIdentifier.ToUpper() == menuParentId);
        if (dynamicTreeNodeModel == null)
            return null;
        return dynamicTreeNodeModel.ObjectType;
    }

    /// <summary>
    /// Maps each expanded id to an object type string, drops ids that decode to nothing and removes
    /// duplicates, so several term folders collapse into one term entry.
    /// </summary>
    public static IEnumerable<string> DecodeNodeIds(IEnumerable<string> expandedNodesIds)
    {
        if (expandedNodesIds.IsNullOrEmpty()) return Enumerable.Empty<string>();
        var decodedObjectTypes = new List<string>();
        foreach (var expandedNodeId in expandedNodesIds)
        {
            var decodedObjectType = DecodeNodeIdToObjectType(expandedNodeId);
            if (string.IsNullOrEmpty(decodedObjectType))
                continue;
            decodedObjectTypes.Add(decodedObjectType);
        }

        return decodedObjectTypes.Distinct();
    }

    /// <summary>
    /// Takes the subtype from each TERM_ id by removing the five prefix characters and the last
    /// character, e.g. "TERM_ABCF" gives "ABC"; other ids are dropped and duplicates removed.
    /// </summary>
    public static IEnumerable<string> DecodeNodeIdToTermSubtype(IEnumerable<string> expandedNodesIds)
    {
        if (expandedNodesIds.IsNullOrEmpty()) return Enumerable.Empty<string>();
        var decodedObjectTypes = expandedNodesIds.Select(nodeId =>
        {
            if (string.IsNullOrEmpty(nodeId) || nodeId.StartsWith("TERM_") == false)
                return null;

            // Remove TERM_ prefix and F suffix
            return nodeId.Substring(5, nodeId.Length - 1 - 5);
        }).Where(termSubtype => termSubtype != null).ToList();
        return decodedObjectTypes.Distinct().ToList();
    }

    /// <summary>
    /// Tries term ids first, then a case-insensitive match on a data-source FolderIdentifier. Last,
    /// a regex takes the word characters before an F that ends a word, e.g. "TABLEF" gives "TABLE";
    /// ids with no such F give null.
    /// </summary>
    private static string DecodeNodeIdToObjectType(string nodeId)
    {
        if (string.IsNullOrEmpty(nodeId)) return null;

        if (nodeId.StartsWith("TERM_"))
        {
            return SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
        }

        //nested nodes under global section
        var dynamicTreeNodeModel = ObjectTypeHandler.GetAllDataSourceObjectTypes().FirstOrDefault(x => x.FolderIdentifier.ToUpper() == nodeId.ToUpper());
        if (dynamicTreeNodeModel != null) return SharedObjectTypeEnum.TypeToString(dynamicTreeNodeModel.ObjectType);

        var regex = new Text.RegularExpressions.Regex(@"(\w+)F\b");
        var match = regex.Match(nodeId);

        if (match.Success == false)
            return null;

        return match.Groups[1].Value;
    }
}
