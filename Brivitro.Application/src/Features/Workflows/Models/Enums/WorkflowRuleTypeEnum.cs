/*
 * Maps the three workflow rule types to and from short string codes, throwing
 * BrivitroArgumentException for anything without a mapping.
 */
using Brivitro.Application.Common.Exceptions;

namespace Brivitro.Application.Features.Workflows.Models.Enums;

public static class WorkflowRuleTypeEnum
{
    public enum WorkflowRuleType
    {
        CUSTOM_FIELD,
        ROLE,
        GROUP
    };

    /// <summary>
    /// CUSTOM_FIELD is coded as CF, while ROLE and GROUP use codes equal to their member names.
    /// </summary>
    private const string CF = "CF";
    private const string ROLE = "ROLE";
    private const string GROUP = "GROUP";

    /// <summary>
    /// The discard arm only catches values cast from integers outside the three members.
    /// </summary>
    public static string TypeToString(WorkflowRuleType type)
    {
        return type switch
        {
            WorkflowRuleType.CUSTOM_FIELD => CF,
            WorkflowRuleType.ROLE => ROLE,
            WorkflowRuleType.GROUP => GROUP,
            _ =>
                throw new BrivitroArgumentException(
                    $"Workflow rule type: {type} is not supported"),
        };
    }

    /// <summary>
    /// Matching is exact and case sensitive; anything else throws BrivitroArgumentException.
    /// </summary>
    public static WorkflowRuleType StringToType(string type)
    {
        // A null code matches no constant and reaches the discard arm as well.
        return type switch
        {
            CF => WorkflowRuleType.CUSTOM_FIELD,
            ROLE => WorkflowRuleType.ROLE,
            GROUP => WorkflowRuleType.GROUP,
            _ => throw new BrivitroArgumentException($"Workflow rule type: {type} is not supported."),
        };
    }
}
