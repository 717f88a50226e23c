/*
 * Defines the shared NOT_FOUND application error for lookups.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.Lookups;

public static class LookupErrors
{
    public static readonly ApplicationError notFound = new("NOT_FOUND", "Lookup not found.");
}
