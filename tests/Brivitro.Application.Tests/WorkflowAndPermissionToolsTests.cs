/*
 * Calls two static helpers directly, with no container or database. One is the compiled filter
 * that AssetInStatusFilterBuilder builds from a WorkflowRuleProcessorContext; the other is
 * PermissionTools' check and listing of the actions permitted on an object.
 */
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Application.Features.Workflows.Assets.Tools;
using Brivitro.Application.Features.Workflows.Models.Queries;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Xunit;

namespace Brivitro.Application.Tests;

/// <summary>
/// The unassigned-assets filter of the workflow steward hub and the permission sums of PermissionTools.
/// </summary>
public class WorkflowAndPermissionToolsTests
{
    [Fact]
    public void The_unassigned_filter_keeps_an_asset_whose_roles_are_held_only_on_other_assets()
    {
        // With UserIds null, an asset counts as unassigned only when no entry in
        // AllAssetUserByRoles names its id. Asset 1 has user 5 and is excluded, while asset 2 has
        // no entry and is kept.
        var context = new WorkflowRuleProcessorContext
        {
            UserIds = null,
            AllAssetUserByRoles = new[] { new UserAssetQueryModel { AssetId = 1, UserId = 5 } }
        };

        var unassigned = AssetInStatusFilterBuilder.BuildFilter(context).Compile();

        Assert.False(unassigned(new AssetInStatusQueryModel { Id = 1 }));
        Assert.True(unassigned(new AssetInStatusQueryModel { Id = 2 }));
    }

    [Fact]
    public void General_permissions_apply_to_an_object_that_has_no_entry_of_its_own()
    {
        // The only entry has ObjectId -1, and object 7 has none of its own. The assertions expect
        // DocumentationView to come from that general entry and to be the only permitted action.
        var permissions = new[] { new PermissionsObjectFullModel { ObjectId = -1, DocumentationView = 1 } };

        Assert.True(PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.DocumentationView, permissions, 7));
        Assert.Equal(new[] { RoleActionType.RoleAction.DocumentationView }, PermissionTools.GetPermittedActions(7, permissions));
    }
}
