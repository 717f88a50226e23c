/*
 * Converts between the two workflow rule targets and their upper-case string codes, throwing
 * BrivitroArgumentException in both directions when no mapping matches.
 */
using Brivitro.Application.Common.Exceptions;

namespace Brivitro.Application.Features.Workflows.Models.Enums;

public static class WorkflowRuleTargetEnum
{
    public enum WorkflowRuleTarget
    {
        Availability,
        Assignees
    };

    /// <summary>
    /// Both switches use these constants, so a new target needs a constant plus an arm in each
    /// method.
    /// </summary>
    private const string AVAILABILITY = "AVAILABILITY";
    private const string ASSIGNEES = "ASSIGNEES";

    /// <summary>
    /// The throwing arm is reached only by a value outside the declared members, such as one cast
    /// from the integer 5.
    /// </summary>
    public static string TypeToString(WorkflowRuleTargetEnum.WorkflowRuleTarget target)
    {
        return target switch
        {
            WorkflowRuleTargetEnum.WorkflowRuleTarget.Availability => AVAILABILITY,
            WorkflowRuleTargetEnum.WorkflowRuleTarget.Assignees => ASSIGNEES,
            _ =>
                throw new BrivitroArgumentException(
                    $"Workflow rule target: {target} is not supported"),
        };
    }

    /// <summary>
    /// Any unknown or null code throws BrivitroArgumentException rather than falling back to a
    /// default.
    /// </summary>
    public static WorkflowRuleTargetEnum.WorkflowRuleTarget StringToType(string target)
    {
        // Codes must match in exact case, so lower-case availability also throws.
        return target switch
        {
            AVAILABILITY => WorkflowRuleTargetEnum.WorkflowRuleTarget.Availability,
            ASSIGNEES => WorkflowRuleTargetEnum.WorkflowRuleTarget.Assignees,
            _ =>
                throw new BrivitroArgumentException(
                    $"Workflow rule target: {target} is not supported."),
        };
    }
}
