/*
 * Error for a user id that does not belong to an active user.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.StewardHub.Errors;

public static class UnassignedToCFErrors
{
    public static readonly ApplicationError userNotActive = new ("USER_NOT_ACTIVE", "User with given Id is not an active user");
}
