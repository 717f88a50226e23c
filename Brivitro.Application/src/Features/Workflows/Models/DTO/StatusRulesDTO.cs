/*
 * One rule on a status; RuleType decides what Id refers to, such as a role id or custom field id.
 */
using Brivitro.Application.Features.Workflows.Models.Enums;

namespace Brivitro.Application.Features.Workflows.Models.DTO;

public class StatusRulesDTO
{
    public int WorkflowRuleId { get; init; }
    public int WorkflowStatusId { get; init; }
    public WorkflowRuleTypeEnum.WorkflowRuleType RuleType { get; init; }
    public int Id { get; init; }
}
