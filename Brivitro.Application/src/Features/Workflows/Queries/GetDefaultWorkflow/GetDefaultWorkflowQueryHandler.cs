/*
 * Builds a default workflow template in memory. Handle loads all roles and all custom fields, then
 * turns the roles named Data Steward, Admin and Approver and the custom field coded brivitro_owner
 * into rule DTOs. GetSettings places those rules into seven fixed statuses. A lookup that finds
 * nothing yields a null rule, which is still placed into the arrays. The result has WorkflowId 0,
 * and every status keeps the default StatusId 0.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Models;
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Application.Features.Workflows.Models.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Interfaces;

namespace Brivitro.Application.Features.Workflows.Queries.GetDefaultWorkflow;

internal sealed class GetDefaultWorkflowQueryHandler : IQueryRequestHandler<GetDefaultWorkflowQuery, WorkflowSettingsDTO>
{
    private readonly IRolesReadService rolesReadService;
    private readonly ICustomFieldsRepository customFieldsRepository;

    /// <summary>
    /// Role names are compared with == against RoleDTO.Name, so matching is exact and case
    /// sensitive; BRIVITRO_OWNER is compared against custom field Code instead.
    /// </summary>
    private const string DATA_STEWARD = "Data Steward";
    private const string ADMIN = "Admin";
    private const string APPROVER = "Approver";
    private const string BRIVITRO_OWNER = "brivitro_owner";

    public GetDefaultWorkflowQueryHandler(
        IRolesReadService rolesReadService,
        ICustomFieldsRepository customFieldsRepository
    )
    {
        this.rolesReadService = rolesReadService;
        this.customFieldsRepository = customFieldsRepository;

    }

    public async Task<Result<WorkflowSettingsDTO>> Handle(
        GetDefaultWorkflowQuery request,
        CancellationToken cancellationToken
    )
    {
        // The roles are copied to a list once, so the three GetRoleRule lookups below scan the
        // same materialised data instead of enumerating the returned sequence three times.
        IEnumerable<RoleDTO> roles = await rolesReadService.GetCollection();
        var roleList = roles.ToList();

        // Only this fetch receives the cancellation token.
        var customFields = await customFieldsRepository.GetAllAsync(cancellationToken);
        // When several custom fields share the code, the first one returned wins; if none matches,
        // the owner rule is null.
        var cfUser = customFields.FirstOrDefault(cf => cf.Code == BRIVITRO_OWNER);

        StatusRulesDTO? dataStewardRule = GetRoleRule(roleList, DATA_STEWARD);
        StatusRulesDTO? adminRule = GetRoleRule(roleList, ADMIN);
        StatusRulesDTO? approverRule = GetRoleRule(roleList, APPROVER);

        // The owner rule is a CUSTOM_FIELD rule whose Id is the custom field's Id; WorkflowRuleId
        // and WorkflowStatusId stay 0.
        StatusRulesDTO? ownerRule = cfUser is null
            ? null
            : new StatusRulesDTO { RuleType = WorkflowRuleTypeEnum.WorkflowRuleType.CUSTOM_FIELD, Id = cfUser.Id };

        return GetSettings(dataStewardRule, ownerRule, adminRule, approverRule);
    }

    /// <summary>
    /// Returns a ROLE rule for the first role whose name equals roleName, or null when none
    /// matches, e.g. no role named Approver makes approverRule null.
    /// </summary>
    private StatusRulesDTO? GetRoleRule(IEnumerable<RoleDTO> roles, string roleName)
    {
        var dataStewardRole = roles.FirstOrDefault(role => role.Name == roleName);

        return dataStewardRole == null
            ? null
            : new StatusRulesDTO
            {
                RuleType = WorkflowRuleTypeEnum.WorkflowRuleType.ROLE, Id = dataStewardRole.Id
            };
    }

    /// <summary>
    /// Null rules are not filtered out: with no Approver role, the For review status gets
    /// AssigneesRules of one null element, so code reading these arrays meets null entries.
    /// </summary>
    private WorkflowSettingsDTO GetSettings(StatusRulesDTO? dataStewardRule, StatusRulesDTO? ownerRule,
        StatusRulesDTO? adminRule,
        StatusRulesDTO? approverRule)
    {
        // Sort runs 1 to 7 in list order; only the Published status has Published set to true, and
        // the last three statuses have empty assignee arrays and empty CtaText.
        return new WorkflowSettingsDTO {
            WorkflowId = 0,
            Name = "New Workflow",
            Statuses = new[]
        {
            new StatusDTO {
                // ColorLightTheme holds six hex digits without a leading hash, alongside a colour
                // name; the same pair repeats for statuses that share a colour.
                Name = "Idea",
                CtaText = "Review ideas",
                Sort = 1,
                ColorLightTheme = "FFBC59",
                ColorName = "yellow",
                Description = "Initial creation of the term, policy, or other manual object",
                AssigneesRules = new[] { dataStewardRule, ownerRule },
                AvailabilityRules = new[] { dataStewardRule, adminRule },
                Published = false
            },
            new StatusDTO {
                Name = "In definition",
                CtaText = "Define",
                Sort = 2,
                ColorLightTheme = "FFBC59",
                ColorName = "yellow",
                Description = "Actively being refined or defined",
                AssigneesRules = new[] { dataStewardRule, ownerRule },
                AvailabilityRules = new[] { dataStewardRule, adminRule },
                Published = false
            },
            new StatusDTO {
                Name = "For review",
                CtaText = "Review",
                Sort = 3,
                ColorLightTheme = "FF7A00",
                ColorName = "orange",
                Description = "Awaiting feedback or approval from relevant stakeholders",
                AssigneesRules = new[] { approverRule },
                AvailabilityRules = new[] { dataStewardRule, adminRule },
                Published = false
            },
            new StatusDTO {
                Name = "Ready to publish",
                CtaText = "Approve",
                Sort = 4,
                ColorLightTheme = "7EBF94",
                ColorName = "green",
                Description = "Content is finalized and prepared for publication",
                AssigneesRules = new[] { dataStewardRule, approverRule },
                AvailabilityRules = new[] { dataStewardRule, approverRule },
                Published = false
            },
            new StatusDTO {
                Name = "Published",
                CtaText = "",
                Sort = 5,
                ColorLightTheme = "7EBF94",
                ColorName = "green",
                Description = "Released and made available for reference or use",
                AssigneesRules = Array.Empty<StatusRulesDTO>(),
                AvailabilityRules = new[] { dataStewardRule, approverRule },
                Published = true
            },
            new StatusDTO {
                Name = "Rejected",
                CtaText = "",
                Sort = 6,
                ColorLightTheme = "D4D4D4",
                ColorName = "gray",
                Description = "Discarded due to non-compliance or unsuitability",
                AssigneesRules = Array.Empty<StatusRulesDTO>(),
                AvailabilityRules = new[] { dataStewardRule, adminRule },
                Published = false
            },
            new StatusDTO {
                Name = "Obsolete",
                CtaText = "",
                Sort = 7,
                ColorLightTheme = "D4D4D4",
                ColorName = "gray",
                Description = "No longer relevant or in use, but retained for historical purposes",
                AssigneesRules = Array.Empty<StatusRulesDTO>(),
                AvailabilityRules = new[] { dataStewardRule, adminRule },
                Published = false
            }
        }
        };
    }
}
