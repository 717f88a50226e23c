/*
 * Filters table relations down to those the given permissions allow documentation to be viewed
 * for, checking either the foreign-key side or the primary-key side. A REPOSITORY permission whose
 * role has DOCUMENTATION_VIEW admits every relation. Otherwise the relation needs a DATABASE
 * permission with that action whose DatabaseId matches that side's table database.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Dependencies.Extensions;
using Permissions = Brivitro.Repository.EntityFrameworkModel.Models.Permissions;

public static class TablesRelationsExtensions
{
    public static IQueryable<TablesRelations> GetPermittedFkTableOnly(this IQueryable<TablesRelations> source, IQueryable<Permissions> permissions)
    {
        // The first Any does not depend on x, so a single repository-wide grant passes every row.
        return source.Where(x => permissions.Any(y => y.ObjectType.Equals("REPOSITORY") && y.Role.RoleActions.Select(z => z.ActionCode).Contains("DOCUMENTATION_VIEW"))
                                 || permissions.Any(y => y.DatabaseId == x.FkTable.Database.DatabaseId && y.ObjectType.Equals("DATABASE") && y.Role.RoleActions.Select(z => z.ActionCode).Contains("DOCUMENTATION_VIEW")));
    }

    public static IQueryable<TablesRelations> GetPermittedPkTableOnly(this IQueryable<TablesRelations> source, IQueryable<Permissions> permissions)
    {
        // Same rule as the foreign-key filter, but matched on the primary-key table's database.
        return source.Where(x => permissions.Any(y => y.ObjectType.Equals("REPOSITORY") && y.Role.RoleActions.Select(z => z.ActionCode).Contains("DOCUMENTATION_VIEW"))
                                 || permissions.Any(y => y.DatabaseId == x.PkTable.Database.DatabaseId && y.ObjectType.Equals("DATABASE") && y.Role.RoleActions.Select(z => z.ActionCode).Contains("DOCUMENTATION_VIEW")));
    }
}
