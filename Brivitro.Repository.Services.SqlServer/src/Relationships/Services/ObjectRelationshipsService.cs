/*
 * Abstract base for relationship lists where each subclass supplies the predicates that put an
 * object on one side of a relation: ByTables, ByDatabases and ByColumn. The public list methods
 * turn their arguments into one of these predicates, either directly or through ByParent. They
 * then hand it to GetSieveList, which applies Sieve sorting, filtering and paging, or to the base
 * GetFilteredRelations, which applies offset and limit parameters. Both paths narrow the rows by
 * the current user's documentation-view permissions and map each row through BuildRelationshipDTO
 * with the relation-visible custom field definitions. The custom field methods read those same
 * RelationVisibility definitions on their own.
 */
using System.Linq.Expressions;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.CustomFields.Builders;
using Brivitro.Application.Features.CustomFields.Extensions;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.CustomFields.Extensions;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Services;

/// <summary>
/// The relationship lists of an object seen from one side of the relation: a subclass says which
/// side (foreign key or primary key) the object stands on. Every list keeps to relations whose
/// tables the user may view.
/// </summary>
public abstract class ObjectRelationshipsService : BaseRelationshipsService, IRelatioshipsService
{
    /// <summary>
    /// Used only in GetSieveList, where it applies the caller's SieveModel filters, sorts and
    /// paging to the already permission-filtered query.
    /// </summary>
    protected readonly ISieveProcessor sieveProcessor;

    protected ObjectRelationshipsService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService,
        ISieveProcessor sieveProcessor, IGlobalPermissionsRepository globalPermissionsRepository)
        : base(repositoryContext, currentUserService, globalPermissionsRepository)
    {
        this.sieveProcessor = sieveProcessor;
    }

    /// <summary>Relations whose table on the object's side is one of the given tables.</summary>
    protected abstract Expression<Func<TablesRelations, bool>> ByTables(int[] tableIds);

    /// <summary>Relations whose table on the object's side belongs to one of the given databases.</summary>
    protected abstract Expression<Func<TablesRelations, bool>> ByDatabases(int[] databaseIds);

    /// <summary>Relations in which the column is paired on the object's side.</summary>
    protected abstract Expression<Func<TablesRelations, bool>> ByColumn(int columnId);

    /// <summary>
    /// The subclass decides which side's column must match, so the same column id can give
    /// different lists in different subclasses.
    /// </summary>
    public async Task<CollectionDTO<RelationshipDTO>> GetObjectsByColumnId(int columnId, SieveModel sieveModel, CancellationToken ct = default)
    {
        return await GetSieveList(ByColumn(columnId), sieveModel, ct);
    }

    /// <summary>
    /// ByParent chooses between the table and database predicates from objectType, and a null
    /// parentIds array is treated as empty.
    /// </summary>
    public async Task<CollectionDTO<RelationshipDTO>> GetList(SharedObjectTypeEnum.ObjectType objectType, int[] parentIds,
        SieveModel sieveModel, CancellationToken ct = default)
    {
        return await GetSieveList(ByParent(objectType, parentIds), sieveModel, ct);
    }

    public async Task<CollectionDTO<RelationshipDTO>> GetRelationshipDiagramData(SharedObjectTypeEnum.ObjectType objectType, int[] parentIds,
        OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters = null, CancellationToken ct = default)
    {
        // The base GetObjectCustomFields ignores its id and kind arguments, so 0 narrows nothing
        // and all relation-visible definitions are returned.
        var customFields = await GetObjectCustomFields(0, SharedObjectTypeEnum.ObjectType.Relation, ct);
        // A null parameters object skips LimitAndOffset in the base method, so the whole filtered
        // list is returned in its name order.
        var relations = await GetFilteredRelations(ByParent(objectType, parentIds), parameters, customFields, ct);

        return new CollectionDTO<RelationshipDTO>
        {
            Objects = relations.Select(rel => BuildRelationshipDTO(rel, customFields)).ToList()
        };
    }

    /// <summary>
    /// The relations of the given tables with both tables and their databases, filtered and paged
    /// by the parameters' plain (non custom field) filters; column pairs are read separately.
    /// </summary>
    public Task<List<TablesRelations>> GetTablesRelationsForAreaDiagram(
        OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters, CancellationToken ct = default,
        params int[] parentIds)
    {
        // A null params array becomes empty before it reaches the subclass predicate, and no
        // custom field definitions are passed along.
        return GetFilteredRelations(ByTables(parentIds ?? []), parameters, [], ct);
    }

    public Task<List<TablesRelationsColumns>> GetColumnPairs(List<int> relationshipsId, CancellationToken ct = default)
    {
        // Sorting by relation id and then ordinal keeps each relation's pairs together in column
        // order. For example, ids [7, 3] return the pairs of 3 first and then those of 7. An empty
        // list returns no rows.
        return RepositoryContext.TablesRelationsColumns
            .Where(x => relationshipsId.Contains(x.TableRelationId))
            .Include(x => x.ColumnPk)
            .Include(x => x.ColumnFk)
            .OrderBy(x => x.TableRelationId).ThenBy(x => x.OrdinalPosition)
            .ToListAsync(ct);
    }

    public async Task<IEnumerable<CustomFieldDTO>> GetCustomFields(int id, SharedObjectTypeEnum.ObjectType objectType,
        bool hasClassificationViewPermission = false)
    {
        // Read without tracking. An unknown id leaves relation null, and GetField is then skipped,
        // so every definition still yields a DTO built from a null value.
        var relation = await RepositoryContext.TablesRelations.AsNoTracking().FirstOrDefaultAsync(x => x.TableRelationId == id);
        // The objectType argument does not narrow the result, because GetObjectCustomFields always
        // returns the relation-visible definitions.
        var definitions = await GetObjectCustomFields(0, objectType);

        return definitions
            .Select(definition => new CustomFieldDTOBuilder().BuildWithDefinition(
                CustomFieldsExtensions.GetCustomFieldValue(relation?.GetField(definition.FieldName), definition), definition))
            .ToList();
    }

    public async Task<IEnumerable<CustomFieldDefinitionDTO>> GetCustomFieldsDefinitions(
        CustomFieldDefinitionJoinsEnum.CustomFieldDefinitionJoins[] join = null,
        int? objectId = null, bool isReport = false, CancellationToken cancellationToken = default)
    {
        var query = RepositoryContext.CustomFields.Where(x => x.RelationVisibility == true);
        // The includes are added only when the caller asks for them by join, so by default the
        // definitions load without their class or value lists.
        if (join?.Contains(CustomFieldDefinitionJoinsEnum.CustomFieldDefinitionJoins.CustomFieldClass) == true)
        {
            query = query.Include(x => x.CustomFieldClass);
        }
        if (join?.Contains(CustomFieldDefinitionJoinsEnum.CustomFieldDefinitionJoins.DefinitionValues) == true)
        {
            query = query.Include(x => x.CustomFieldsValues);
        }
        // Report mode keeps only definitions that are visible on both relations and reports.
        if (isReport)
        {
            query = query.Where(x => x.ReportVisibility == true);
        }

        // The query is materialized before SelectDTO, so the mapping runs in memory over
        // definitions in ordinal order.
        return (await query.OrderBy(x => x.OrdinalPosition).ToListAsync(cancellationToken)).SelectDTO().ToList();
    }

    /// <summary>
    /// Tables and views are matched on the relation's table; any other parent (a data source) on
    /// that table's database.
    /// </summary>
    private Expression<Func<TablesRelations, bool>> ByParent(SharedObjectTypeEnum.ObjectType objectType, int[] parentIds)
    {
        parentIds ??= [];
        return SharedObjectTypeEnum.IsTableLikeObject(objectType) ? ByTables(parentIds) : ByDatabases(parentIds);
    }

    private async Task<CollectionDTO<RelationshipDTO>> GetSieveList(Expression<Func<TablesRelations, bool>> filter,
        SieveModel sieveModel, CancellationToken ct)
    {
        // Permissions are read before the query is built, because FilterByDocumentationView needs
        // them to compose its filter.
        var permissions = await globalPermissionsRepository.GetByCurrentUserAsync(ct);
        var customFields = await GetObjectCustomFields(0, SharedObjectTypeEnum.ObjectType.Relation, ct);

        var query = RepositoryContext.TablesRelations
            .Where(filter)
            .FilterByDocumentationView(RepositoryContext, currentUserService, permissions);

        // Without a requested sort the list runs by foreign key table, then primary key table.
        if (string.IsNullOrEmpty(sieveModel?.Sorts))
        {
            query = query.OrderBy(x => x.FkTable.Name).ThenBy(x => x.PkTable.Name).ThenBy(x => x.TableRelationId);
        }
        // A null model skips Sieve entirely, so the list comes back unpaged in the default order.
        // The TableRelationId tie-break keeps that order stable when Sieve pages it.
        if (sieveModel != null)
        {
            query = sieveProcessor.Apply(sieveModel, query);
        }

        // The base projection picks the columns and navigations that are read, and the rows come
        // back in a single query.
        var relations = await query.Select(GetTablesRelationsProjection).ToListAsync(ct);
        return new CollectionDTO<RelationshipDTO>
        {
            Objects = relations.Select(rel => BuildRelationshipDTO(rel, customFields)).ToList()
        };
    }
}
