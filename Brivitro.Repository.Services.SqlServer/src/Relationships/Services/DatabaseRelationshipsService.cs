/*
 * Lists and counts table relationships that touch a database on either side, filtered by the
 * current user's documentation-view permissions. Both public methods load the user's global
 * permissions, apply the shared database predicate and the documentation-view filter, then hand
 * the query to Sieve. The list method also fetches relation custom fields and the context
 * schema-display flag concurrently, and uses that flag for a default sort order before projecting
 * and building DTOs.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Services;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public class DatabaseRelationshipsService : BaseRelationshipsService, IRelationshipsService
{
    /// <summary>
    /// Applies the caller's Sieve filters and, for the list, its sorts and paging to EF queries.
    /// </summary>
    private readonly ISieveProcessor sieveProcessor;

    public DatabaseRelationshipsService(
        RepositoryDbContext repositoryContext,
        ICurrentUserService currentUserService,
        ISieveProcessor sieveProcessor,
        IGlobalPermissionsRepository globalPermissionsRepository)
        : base(repositoryContext, currentUserService, globalPermissionsRepository)
    {
        this.sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// Returns the number of visible relations matching only the Sieve filters; sorting and paging
    /// are not applied, so the count covers every page.
    /// </summary>
    public async Task<int> GetObjectListCount(int databaseId, SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var permissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        var query = RepositoryContext.TablesRelations
            .Where(GetRelationFilter(databaseId))
            .FilterByDocumentationView(RepositoryContext, currentUserService, permissions);

        return await sieveProcessor
            .ApplyFiltering(sieveModel, query)
            .CountAsync(cancellationToken);
    }

    public async Task<CollectionDTO<RelationshipDTO>> GetObjectList(int databaseId, SieveModel sieveModel, CancellationToken ct = default)
    {
        RelationshipsJoinsEnum.RelationshipsJoins[] includes =
        {
                RelationshipsJoinsEnum.RelationshipsJoins.ForeignDatabaseObjectColumns,
                RelationshipsJoinsEnum.RelationshipsJoins.PrimaryDatabaseObjectColumns,
                RelationshipsJoinsEnum.RelationshipsJoins.CustomFields,
                RelationshipsJoinsEnum.RelationshipsJoins.DescriptionPlain,
                RelationshipsJoinsEnum.RelationshipsJoins.RelationshipColumnPairsColumns
        };

        // Both lookups are started before either is awaited so they can run concurrently; reading
        // Result after WhenAll does not block because both tasks have already completed.
        var customFieldsTask = GetObjectCustomFields(databaseId, Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Relation, ct);
        var contextShowSchemaTask = checkContextShowSchema(ct);
        await Task.WhenAll(customFieldsTask, contextShowSchemaTask);

        var customFields = customFieldsTask.Result;
        var contextShowSchema = contextShowSchemaTask.Result;

        // The schema flag chooses the default ordering, and the custom fields are handed to each
        // DTO build.
        var tablesRelations = await GetTablesRelations(sieveModel, GetRelationFilter(databaseId), contextShowSchema, ct);

        return new CollectionDTO<RelationshipDTO>
        {
            Objects = tablesRelations.Select(rel => BuildRelationshipDTO(rel, customFields))
        };
    }

    private async Task<List<TablesRelations>> GetTablesRelations(SieveModel sieveModel, System.Linq.Expressions.Expression<System.Func<TablesRelations, bool>> filterPredicate, bool contextShowSchema, CancellationToken cancellationToken = default)
    {
        var permissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        var query = RepositoryContext.TablesRelations
            .Where(filterPredicate)
            .FilterByDocumentationView(RepositoryContext, currentUserService, permissions);

        // A default order is set only when the caller gave no Sorts. For example, if schemas are
        // shown, relations sort by FK table schema, then FK table name, then PK table name;
        // otherwise they sort by FK table name, then again by FK table name, then by PK table
        // name.
        if (string.IsNullOrEmpty(sieveModel.Sorts))
        {
            query = query
                .OrderBy(x => (contextShowSchema || x.FkTable.Database.ShowSchema == true || x.FkTable.Database.ShowSchemaOverride == true) ? x.FkTable.Schema : x.FkTable.Name)
                .ThenBy(x => x.FkTable.Name)
                .ThenBy(x => x.PkTable.Name);
        }

        // Apply runs Sieve filtering, sorting and paging on the permission-filtered query before
        // the projection and materialization.
        return await sieveProcessor
            .Apply(sieveModel, query)
            .Select(GetTablesRelationsProjection)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// A relation matches when either its FK table or its PK table belongs to the database, so
    /// relations that cross into another database appear in both databases' lists.
    /// </summary>
    private static System.Linq.Expressions.Expression<System.Func<TablesRelations, bool>> GetRelationFilter(int databaseId)
        => tablesRelations =>
        (tablesRelations.FkTable.DatabaseId == databaseId || tablesRelations.PkTable.DatabaseId == databaseId);

    /// <summary>
    /// Projects only the schema-display flags and the ID, so every other Databases property is left
    /// at its default; returns null when no database has the given ID.
    /// </summary>
    private async Task<Databases> GetDatabaseData(int databaseId, CancellationToken ct = default)
     => await RepositoryContext.Databases
         .Select(x => new Databases
         {
             ShowSchema = x.ShowSchema,
             ShowSchemaOverride = x.ShowSchemaOverride,
             DatabaseId = x.DatabaseId
         })
         .FirstOrDefaultAsync(x => x.DatabaseId == databaseId, ct);
}
