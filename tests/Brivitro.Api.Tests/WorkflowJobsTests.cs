/*
 * Runs workflow handlers and services inside the API's own service registration through the SeedB
 * fixture. api.Handle takes a query or command and returns a result carrying IsSuccess and Value,
 * and api.Send runs a callback given the service provider. Each test seeds its own rows through a
 * fresh context, then handles the request, then checks through another fresh context. That way the
 * assertions read stored values rather than tracked entities. The ids of seeded rows are taken
 * from the entity objects after SaveChangesAsync has filled them.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Models.Commands;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Application.Features.Workflows.Queries.GetDefaultWorkflow;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Application.Features.WorkflowStatuses.Commands.UpdateWorkflowStatuses;
using Brivitro.Application.Features.WorkflowStatuses.Queries.GetAssetsInStatusCountQuery;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static Brivitro.Application.Features.Workflows.Models.Enums.WorkflowRuleTypeEnum;
using static Brivitro.Application.Features.Workflows.Models.Enums.WorkflowRuleTargetEnum;

namespace Brivitro.Api.Tests;

/// <summary>
/// The workflow routes are behind a licence filter: their handlers run through the API's own registration.
/// </summary>
public class WorkflowJobsTests(SeedB api) : IClassFixture<SeedB>
{
    [Fact]
    public async Task AStewardHubSectionWithoutWorkflowsCountsNoAssets()
    {
        // The DataModel section of the steward hub has no workflow in seed B, so the query must
        // succeed with an empty item list rather than fail.
        var result = await api.Handle(new GetAssetsInStatusCountQuery(StewardHubRootNodesEnum.StewardHubRootNodes.DataModel, true));

        Assert.True(result.IsSuccess);
        Assert.Empty(result.Value.Items);
    }

    [Fact]
    public async Task TheDefaultWorkflowAssignsItsStatusesToTheStewardRoleAndTheOwnerFieldThatExist()
    {
        // A Data Steward role and a USER-typed owner field are added first, so the default
        // workflow has them to point its rules at.
        var steward = new Roles { Name = "Data Steward", Description = "stewards" };
        var owner = new CustomFields { FieldName = "field2", Type = "USER", Title = "Owner", Code = "brivitro_owner", OrdinalPosition = 2, LastModificationDate = DateTime.UtcNow };
        using (var context = api.Database.NewContext())
        {
            context.AddRange(steward, owner);
            await context.SaveChangesAsync();
        }

        var result = await api.Handle(new GetDefaultWorkflowQuery());

        // The statuses must come in this fixed order. Assert.Single also fails if any status other
        // than Published carries the published flag.
        var statuses = result.Value.Statuses.ToList();
        Assert.Equal(new[] { "Idea", "In definition", "For review", "Ready to publish", "Published", "Rejected", "Obsolete" }, statuses.Select(s => s.Name));
        Assert.Equal("Published", Assert.Single(statuses, s => s.Published).Name);
        // No Admin role here: its place in the rules stays empty.
        Assert.Equal(new[] { (WorkflowRuleType.ROLE, steward.RoleId), (WorkflowRuleType.CUSTOM_FIELD, owner.CustomFieldId) },
            statuses[0].AssigneesRules.Select(rule => (rule.RuleType, rule.Id)));
        // AvailabilityRules keeps a null entry instead of dropping it, so rule?.Id maps that entry
        // to null and the expected array still has two items.
        Assert.Equal(new int?[] { steward.RoleId, null }, statuses[0].AvailabilityRules.Select(rule => rule?.Id));
    }

    [Fact]
    public async Task AnEditedRuleOfAStatusIsStored()
    {
        var reviewer = new Roles { Name = "Reviewer", Description = "reviews" };
        var approver = new Roles { Name = "Approver", Description = "approves" };
        // The rule's target and type are stored as strings through TypeToString. The rule points
        // at Reviewer by navigation, so saving fills its RoleId.
        var rule = new WorkflowRules { RuleTarget = TypeToString(WorkflowRuleTarget.Availability), RuleType = TypeToString(WorkflowRuleType.ROLE), Role = reviewer };
        var status = new WorkflowStatuses { Name = "Draft", CtaText = "", Sort = 1, WorkflowRules = { rule } };
        // Adding the workflow also inserts its status and that status's rule through the
        // navigation collections, all in one save.
        var workflow = new Workflows { Name = "Review", WorkflowStatuses = { status } };
        using (var context = api.Database.NewContext())
        {
            context.AddRange(reviewer, approver, workflow);
            await context.SaveChangesAsync();
        }

        // The editor sends the stored rule back with its role changed from Reviewer to Approver.
        var result = await api.Handle(new UpdateWorkflowStatusesCommand
        {
            WorkflowId = workflow.WorkflowId,
            Statuses = new[]
            {
                new StatusDTO
                {
                    // The DTO carries the stored status and rule ids, so the handler updates the
                    // existing rule. Only Id changes, to the Approver role.
                    StatusId = status.WorkflowStatusId, WorkflowId = workflow.WorkflowId, Name = "Draft", CtaText = "", Sort = 1,
                    AvailabilityRules = new[] { new StatusRulesDTO { WorkflowRuleId = rule.WorkflowRuleId, WorkflowStatusId = status.WorkflowStatusId, RuleType = WorkflowRuleType.ROLE, Id = approver.RoleId } }
                }
            }
        });

        Assert.True(result.IsSuccess);
        using var check = api.Database.NewContext();
        // SingleAsync also requires the status to still have exactly one rule, so an update that
        // inserted a second rule would fail here.
        Assert.Equal(approver.RoleId, (await check.WorkflowRules.SingleAsync(r => r.WorkflowStatusId == status.WorkflowStatusId)).RoleId);
    }

    [Fact]
    public async Task DeletingAStatusThatNoAssetHoldsRemovesIt()
    {
        // Unused and Kept belong to the same workflow, and no asset is put in Unused, so nothing
        // has to be moved to Kept.
        var unused = new WorkflowStatuses { Name = "Unused", CtaText = "", Sort = 1 };
        var kept = new WorkflowStatuses { Name = "Kept", CtaText = "", Sort = 2 };
        using (var context = api.Database.NewContext())
        {
            context.Add(new Workflows { Name = "Lookups review", WorkflowStatuses = { unused, kept } });
            await context.SaveChangesAsync();
        }

        // The delete service is resolved from the API's services inside Send. StatusIdToMap names
        // the status that takes over from the deleted one.
        await api.Send(services => services.GetRequiredService<IWorkflowStatusDeleteCommandService>()
            .DeleteStatus(new DeleteStatusCommand { StatusIdToDelete = unused.WorkflowStatusId, StatusIdToMap = kept.WorkflowStatusId }, default));

        using var check = api.Database.NewContext();
        // AnyAsync returning false shows that the status row is gone from the table.
        Assert.False(await check.WorkflowStatuses.AnyAsync(s => s.WorkflowStatusId == unused.WorkflowStatusId));
    }

    [Fact]
    public async Task DeletingAStatusMovesTheBusinessDomainAndItsAreaToTheReplacementStatus()
    {
        var draft = new WorkflowStatuses { Name = "Drafted", CtaText = "", Sort = 1 };
        // The replacement status may be given by the repository's administrators (alice).
        var ready = new WorkflowStatuses
        {
            Name = "Ready", CtaText = "", Sort = 2,
            WorkflowRules = { new WorkflowRules { RuleTarget = TypeToString(WorkflowRuleTarget.Availability), RuleType = TypeToString(WorkflowRuleType.ROLE), RoleId = 1 } }
        };
        // The workflow is given the BUSINESS_DOMAIN category type, so that it covers business
        // domains such as the one created below.
        var workflow = new Workflows
        {
            Name = "Domains review", WorkflowStatuses = { draft, ready },
            WorkflowsCategoryTypes = { new WorkflowsCategoryTypes { CategoryType = "BUSINESS_DOMAIN", CategoryName = "Business domains" } }
        };
        // The domain and its area both start in Drafted and are linked by navigation, so one
        // SaveChangesAsync stores them together with the workflow.
        var domain = new Domains { Type = "BUSINESS", Title = "Finance", WorkflowStatus = draft, CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow };
        var area = new Areas { Domain = domain, Title = "Costs", WorkflowStatus = draft, CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow };
        using (var context = api.Database.NewContext())
        {
            context.AddRange(workflow, domain, area);
            await context.SaveChangesAsync();
        }

        // Deleting Drafted with Ready as its replacement must move every holder of Drafted, here
        // both the domain and its area.
        await api.Send(services => services.GetRequiredService<IWorkflowStatusDeleteCommandService>()
            .DeleteStatus(new DeleteStatusCommand { StatusIdToDelete = draft.WorkflowStatusId, StatusIdToMap = ready.WorkflowStatusId }, default));

        using var check = api.Database.NewContext();
        // Each row is read fresh, so the assertions compare stored status ids.
        Assert.Equal(ready.WorkflowStatusId, (await check.Domains.SingleAsync(d => d.DomainId == domain.DomainId)).WorkflowStatusId);
        Assert.Equal(ready.WorkflowStatusId, (await check.Areas.SingleAsync(a => a.AreaId == area.AreaId)).WorkflowStatusId);
        Assert.False(await check.WorkflowStatuses.AnyAsync(s => s.WorkflowStatusId == draft.WorkflowStatusId));
    }
}
