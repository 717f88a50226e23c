/*
 * Error codes and messages for approving and rejecting PK suggestions.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.StewardHub.Errors;

public static class PKSuggestionsErrors
{
    /// <summary>
    /// Each action has two errors: a not-permitted one whose code ends in NOT_ANY_PERMITTED, and a
    /// database-failure one that carries the bare action code.
    /// </summary>
    public static readonly ApplicationError approveNotPermitted = new ("PK_SUGGESTION_APPROVE_NOT_ANY_PERMITTED", "All PK suggestions are not permitted");
    public static readonly ApplicationError approveDbFailure = new ("PK_SUGGESTION_APPROVE", "Can not approve any PK suggestions");
    public static readonly ApplicationError rejectDbFailure = new ("PK_SUGGESTION_REJECT", "Can not reject any PK suggestions");
    public static readonly ApplicationError rejectNotPermitted = new ("PK_SUGGESTION_REJECT_NOT_ANY_PERMITTED", "All PK suggestions are not permitted");
}
