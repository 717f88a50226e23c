/*
 * Gathers the distinct IDs of users to treat as assignees of an asset by merging group members,
 * global role holders, user IDs stored in the asset's custom field properties, and users linked to
 * that asset by role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brivitro.Application.Features.Workflows.Models.Queries;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Application.Features.Workflows.Assets.Tools;

public static class AssigneeUsersCollector
{
    public static IEnumerable<int> Collect(AssetInStatusQueryModel asset, WorkflowRuleProcessorContext context)
    {
        var customFiledAssigneeUsers = CollectCustomFieldsAssigneeUsers(asset, context.CustomFieldColNames);
        var roleUsers = CollectRoleUsers(asset, context.AllAssetUserByRoles);

        // Distinct removes users found by more than one source; the role-user filter runs only
        // when the result is enumerated.
        return context.UsersInGroup.Concat(context.GlobalUserInRoles).Concat(customFiledAssigneeUsers).Concat(roleUsers).Distinct();
    }

    private static IEnumerable<int> CollectCustomFieldsAssigneeUsers(AssetInStatusQueryModel asset, IEnumerable<string> customFieldColNames)
    {
        if (!customFieldColNames.Any())
        {
            return Enumerable.Empty<int>();
        }

        var result = new List<int>();

        // Only names field1 through field100 are checked, so any other entry in
        // customFieldColNames is ignored.
        for (var i = 1; i <= 100; i++)
        {
            var colName = "field" + i;
            if (!customFieldColNames.Contains(colName))
            {
                continue;
            }

            // IgnoreCase lets a listed name such as field3 match a property named Field3.
            var property = asset.GetType().GetProperty(colName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

            if (property is null)
            {
                continue;
            }

            var stringValue = property.GetValue(asset) as string;

            // Null, non-string or non-numeric values fail to parse and are skipped.
            if (int.TryParse(stringValue, out var userId))
            {
                result.Add(userId);
            }
        }

        return result;
    }

    private static IEnumerable<int> CollectRoleUsers(AssetInStatusQueryModel asset, IEnumerable<UserAssetQueryModel> assetUserByRoles)
    {
        return assetUserByRoles.Where(tu => tu.AssetId == asset.Id && tu.UserId != null).Select(tu => tu.UserId.Value);
    }
}
