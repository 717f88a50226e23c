using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Application.Features.Workflows.Queries.GetDefaultWorkflow;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Application.Features.WorkflowStatuses.Queries.GetAssetsInStatusCountQuery;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using Xunit;
using static Brivitro.Application.Features.Workflows.Models.Enums.WorkflowRuleTypeEnum;

namespace Brivitro.Api.Tests;

/// <summary>
/// The workflow routes are behind a licence filter: their handlers run through the API's own registration.
/// </summary>
public class WorkflowJobsTests(SeedB api) : IClassFixture<SeedB>
{
    [Fact]
    public async Task AStewardHubSectionWithoutWorkflowsCountsNoAssets()
    {
        var result = await api.Handle(new GetAssetsInStatusCountQuery(StewardHubRootNodesEnum.StewardHubRootNodes.DataModel, true));

        Assert.True(result.IsSuccess);
        Assert.Empty(result.Value.Items);
    }

    [Fact]
    public async Task TheDefaultWorkflowAssignsItsStatusesToTheStewardRoleAndTheOwnerFieldThatExist()
    {
        var steward = new Roles { Name = "Data Steward", Description = "stewards" };
        var owner = new CustomFields { FieldName = "field2", Type = "USER", Title = "Owner", Code = "brivitro_owner", OrdinalPosition = 2, LastModificationDate = DateTime.UtcNow };
        using (var context = api.Database.NewContext())
        {
            context.AddRange(steward, owner);
            await context.SaveChangesAsync();
        }

        var result = await api.Handle(new GetDefaultWorkflowQuery());

        var statuses = result.Value.Statuses.ToList();
        Assert.Equal(new[] { "Idea", "In definition", "For review", "Ready to publish", "Published", "Rejected", "Obsolete" }, statuses.Select(s => s.Name));
        Assert.Equal("Published", Assert.Single(statuses, s => s.Published).Name);
        // No Admin role here: its place in the rules stays empty.
        Assert.Equal(new[] { (WorkflowRuleType.ROLE, steward.RoleId), (WorkflowRuleType.CUSTOM_FIELD, owner.CustomFieldId) },
            statuses[0].AssigneesRules.Select(rule => (rule.RuleType, rule.Id)));
        Assert.Equal(new int?[] { steward.RoleId, null }, statuses[0].AvailabilityRules.Select(rule => rule?.Id));
    }
}
