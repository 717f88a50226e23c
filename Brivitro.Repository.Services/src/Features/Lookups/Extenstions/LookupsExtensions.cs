/*
 * Narrows a lookup query by permission, either returning it unfiltered or keeping only lookups
 * whose DatabaseId is in the given resource ids.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Lookups.Extenstions;
using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;

public static class LookupsExtensions
{
    public static IQueryable<Lookups> GetPermittedObjectsOnly(this IQueryable<Lookups> source, (bool IsDataOwnersOnly, IEnumerable<int> ResourceIds) permissions)
    {
        // With no owner-only flag and no id list there is nothing to filter by.
        if (!permissions.IsDataOwnersOnly && permissions.ResourceIds == null)
        {
            return source;
        }

        if (permissions.IsDataOwnersOnly)
        {
            return source;
        }

        // Reached only when IsDataOwnersOnly is false and ResourceIds is not null; an empty id
        // list matches no lookups.
        return source.Where(x => permissions.ResourceIds.Contains(x.DatabaseId));
    }
}
