using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.Relationships.Builders;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Features.Relationships;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Extensions;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Relationships.Services;

/// <summary>
/// What the relationship lists share: the relationship custom field definitions, the row shape
/// loaded for a relationship (both tables with their databases, the column pairs) and the mapping
/// to RelationshipDTO; and the diagram list of one database.
/// </summary>
public abstract class BaseRelationshipsService : BaseService
{
    protected readonly ICurrentUserService currentUserService;
    protected readonly IGlobalPermissionsRepository globalPermissionsRepository;

    protected BaseRelationshipsService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService,
        IGlobalPermissionsRepository globalPermissionsRepository) : base(repositoryContext)
    {
        this.currentUserService = currentUserService;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }

    /// <summary>
    /// The relationship row with what the DTO reads: both tables with their databases and the
    /// column pairs with their columns.
    /// </summary>
    protected static readonly Expression<Func<TablesRelations, TablesRelations>> GetTablesRelationsProjection = x => new TablesRelations
    {
        TableRelationId = x.TableRelationId,
        PkTableId = x.PkTableId,
        FkTableId = x.FkTableId,
        PkTable = x.PkTable,
        FkTable = x.FkTable,
        PkType = x.PkType,
        FkType = x.FkType,
        Name = x.Name,
        Title = x.Title,
        Source = x.Source,
        Status = x.Status,
        Description = x.Description,
        Disabled = x.Disabled,
        DeleteRule = x.DeleteRule,
        UpdateRule = x.UpdateRule,
        CreationDate = x.CreationDate,
        LastModificationDate = x.LastModificationDate,
        CreatedBy = x.CreatedBy,
        ModifiedBy = x.ModifiedBy,
        TablesRelationsColumns = x.TablesRelationsColumns
    };

    /// <summary>
    /// The custom field definitions shown on relationships, in their ordinal order. The database
    /// does not narrow them: definitions are repository-wide.
    /// </summary>
    protected Task<List<CustomFields>> GetObjectCustomFields(int databaseId, SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken ct = default)
    {
        return RepositoryContext.CustomFields
            .Where(x => x.RelationVisibility == true)
            .OrderBy(x => x.OrdinalPosition)
            .ToListAsync(ct);
    }

    /// <summary>
    /// A database's relationship list has no wider context that forces schemas on: each side's
    /// database settings (ShowSchema / ShowSchemaOverride) decide.
    /// </summary>
    protected Task<bool> checkContextShowSchema(CancellationToken ct = default)
    {
        return Task.FromResult(false);
    }

    protected RelationshipDTO BuildRelationshipDTO(TablesRelations relation, IEnumerable<CustomFields> customFields)
    {
        return new RelationshipDTOBuilder().Build(relation, customFields,
            ShowSchema(relation.PkTable), ShowSchema(relation.FkTable));
    }

    /// <summary>
    /// Relationships of the tables of one database (either side), with the list filters and paging
    /// of the parameters, for the diagram; only tables the user may view.
    /// </summary>
    public async Task<CollectionDTO<RelationshipDTO>> GetDiagramObjects(int parentId,
        OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters = null, CancellationToken ct = default)
    {
        var customFields = await GetObjectCustomFields(parentId, SharedObjectTypeEnum.ObjectType.Relation, ct);
        var relations = await GetFilteredRelations(x => x.FkTable.DatabaseId == parentId || x.PkTable.DatabaseId == parentId,
            parameters, customFields, ct);

        return new CollectionDTO<RelationshipDTO>
        {
            Objects = relations.Select(rel => BuildRelationshipDTO(rel, customFields)).ToList()
        };
    }

    /// <summary>
    /// The relations matching the filter whose tables the user may both view, with both tables and
    /// their databases and the column pairs, filtered and paged by the parameters.
    /// </summary>
    protected async Task<List<TablesRelations>> GetFilteredRelations(Expression<Func<TablesRelations, bool>> filter,
        OffsetLimitFilterParameters<RelationshipFiltersEnum.RelationshipFilters> parameters, IEnumerable<CustomFields> customFields,
        CancellationToken ct)
    {
        var permissions = await globalPermissionsRepository.GetByCurrentUserAsync(ct);
        var visibleTables = RepositoryContext.Tables
            .FilterByDocumentationView(RepositoryContext, currentUserService, permissions)
            .Select(t => t.TableId);

        IQueryable<TablesRelations> query = RepositoryContext.TablesRelations
            .Where(filter)
            .Where(x => visibleTables.Contains(x.FkTableId) && visibleTables.Contains(x.PkTableId))
            .QueryFilters(parameters?.Filter, customFields)
            .OrderBy(x => x.FkTable.Name).ThenBy(x => x.PkTable.Name).ThenBy(x => x.TableRelationId);
        if (parameters != null)
        {
            query = query.LimitAndOffset(parameters);
        }

        return await query
            .Include(x => x.PkTable).ThenInclude(t => t.Database)
            .Include(x => x.FkTable).ThenInclude(t => t.Database)
            .Include(x => x.TablesRelationsColumns)
            .AsSplitQuery()
            .ToListAsync(ct);
    }

    private static bool ShowSchema(EntityFrameworkModel.Models.Tables table)
        => ShowSchemaService.GetShowSchema(table?.Database?.ShowSchema, table?.Database?.ShowSchemaOverride);
}
