/*
 * Assembles a workflow's settings: its statuses in Sort order, each carrying its assignee rules
 * and availability rules picked from one shared rule list. Build returns an empty
 * WorkflowSettingsDTO when the workflow is null or there are no rules, so a workflow with statuses
 * but no rules yields no statuses either. The rules argument must not be null, since Any throws on
 * null.
 */
using Brivitro.Application.Features.Workflows.Models.DTO;
using Brivitro.Application.Features.Workflows.Models.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.Workflows.Builders;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public class WorkflowSettingsDTOBuilder
{
	public static WorkflowSettingsDTO Build(Brivitro.Repository.EntityFrameworkModel.Models.Workflows workflow, IEnumerable<WorkflowRules> rules)
	{
		if (workflow == null || !rules.Any())
		{
			return new WorkflowSettingsDTO();
		}

		return new WorkflowSettingsDTO
		{
			WorkflowId = workflow.WorkflowId,
			Name = workflow.Name,
			Statuses = BuildStatuses(workflow.WorkflowStatuses, rules),
		};
	}

	private static IEnumerable<StatusDTO> BuildStatuses(ICollection<WorkflowStatuses> statuses,
		IEnumerable<WorkflowRules> rules)
	{
		if (statuses == null || !statuses.Any())
		{
			return Enumerable.Empty<StatusDTO>();
		}

		// The projection is deferred. Each status re-filters the full rule list twice, once per
		// target.
		return statuses.OrderBy(status => status.Sort).Select(status => new StatusDTO
		{
			StatusId = status.WorkflowStatusId,
			Name = status.Name,
			CtaText = status.CtaText,
			Description = status.Description,
			ColorName = status.ColorName,
			ColorLightTheme = status.ColorLightTheme,
			Sort = status.Sort,
			Published = status.Published,
			AssigneesRules =
				BuildRules(status, rules, WorkflowRuleTargetEnum.WorkflowRuleTarget.Assignees),
			AvailabilityRules =
				BuildRules(status, rules, WorkflowRuleTargetEnum.WorkflowRuleTarget.Availability),
		});
	}

	private static IEnumerable<StatusRulesDTO> BuildRules(WorkflowStatuses status,
		IEnumerable<WorkflowRules> rules, WorkflowRuleTargetEnum.WorkflowRuleTarget ruleType)
	{
		var ruleTypeString = WorkflowRuleTargetEnum.TypeToString(ruleType);
		// A rule is kept only if it belongs to this status, has the requested target string and
		// carries at least one of the three ids. The Id prefers RoleId, then UserGroupId, then
		// CustomFieldId, so a rule with RoleId 3 and UserGroupId 8 yields 3.
		return rules.Where(rule => rule.WorkflowStatusId == status.WorkflowStatusId &&
				rule.RuleTarget == ruleTypeString && (rule.RoleId.HasValue || rule.UserGroupId.HasValue ||
					                      rule.CustomFieldId.HasValue))
			.Select(rule => new StatusRulesDTO
			{
				Id = rule.RoleId ?? rule.UserGroupId ?? rule.CustomFieldId.Value, //if none then get by CustomFieldId as we are sure that we get it from query
				RuleType = WorkflowRuleTypeEnum.StringToType(rule.RuleType),
			});
	}
}
