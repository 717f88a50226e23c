/*
 * Adds filtering and ordering helpers for Databases that stay on IQueryable, so they can be
 * chained before the query runs.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Enums;

namespace Brivitro.Repository.Services.Features.Databases.Extensions;

using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public static class DatabasesExtensions
{
    public static IQueryable<Databases> FilterByClass(this IQueryable<Databases> databases, string databaseClass)
    {
        return databases.Where(x => x.Class.Equals(databaseClass));
    }

    public static IQueryable<Databases> CustomOrderBy(this IQueryable<Databases> databases, OrderByEnum orderBy)
    {
        // Only CreationDateDesc gets its own ordering; every other value, including unknown ones,
        // sorts by Title ascending.
        return orderBy switch
        {
            OrderByEnum.CreationDateDesc => databases.OrderByDescending(x => x.CreationDate),
            _ => databases.OrderBy(x => x.Title),
        };
    }
}
