/*
 * Fills in the three relation filters the inherited service declares, each as an expression the
 * query provider translates. All three are keyed on the primary key side of TablesRelations. The
 * class for the other side differs only in reading the matching Fk members.
 */
using System.Linq.Expressions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Settings;
using Sieve.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Services;

/// <summary>
/// Relations in which another object references this one: it stands on the primary key side.
/// </summary>
public class ReferencingObjectRelationshipsService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService,
    ISieveProcessor sieveProcessor, IGlobalPermissionsRepository globalPermissionsRepository)
    : ObjectRelationshipsService(repositoryContext, currentUserService, sieveProcessor, globalPermissionsRepository)
{
    /// <summary>
    /// A relation matches when its primary key table is one of the ids; an empty array matches
    /// none.
    /// </summary>
    protected override Expression<Func<TablesRelations, bool>> ByTables(int[] tableIds) => x => tableIds.Contains(x.PkTableId);

    /// <summary>
    /// Goes through the primary key table, so only that side's database counts. A relation between
    /// two databases matches by the PK table's database alone.
    /// </summary>
    protected override Expression<Func<TablesRelations, bool>> ByDatabases(int[] databaseIds) => x => databaseIds.Contains(x.PkTable.DatabaseId);

    /// <summary>
    /// One matching column pair is enough. A relation over several columns matches when any of its
    /// pairs has this column on the primary key side.
    /// </summary>
    protected override Expression<Func<TablesRelations, bool>> ByColumn(int columnId) => x => x.TablesRelationsColumns.Any(c => c.ColumnPkId == columnId);
}
