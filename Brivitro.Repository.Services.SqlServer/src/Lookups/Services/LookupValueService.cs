/*
 * Reads lookup values for grids, sample lists and per-column counts, and tells the base class how
 * to load one lookup value's custom-field data. Every read starts from GetLookupValuesBaseSource,
 * which keeps only rows whose status is the short string for Actual and turns off change tracking.
 * The grid methods then apply the caller's Sieve model. Grid output joins those values with their
 * counts for each linked column, the custom-field definitions, and the linked columns mapped to
 * DTOs with their parent data source. The per-column path first finds the lookup that owns the
 * column, then keeps only values that have a count row for that column, largest first.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Builders;
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Settings;
using Sieve.Models;
using Sieve.Services;
using Brivitro.Persistence.Sieve;
using System.Collections.Generic;
using Brivitro.Repository.Services.Tools;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.SqlServer.Features.Lookups.Projections;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Brivitro.Persistence.Features.Columns.DatabaseObjects.Models;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.CommonModels.Models.DataSources;

namespace Brivitro.Repository.Services.SqlServer.Features.Lookups.Services;
using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;

/// <summary>
/// Extends ObjectCustomFieldsService by supplying the loader for one lookup value's custom-field
/// data and the visibility rule for custom fields on lookup values.
/// </summary>
public class LookupValueService : ObjectCustomFieldsService, ILookupValueService
{
    /// <summary>
    /// Built once in the constructor and shared by every converter this service creates, to merge
    /// custom-field definitions with a value's stored data.
    /// </summary>
    private readonly CustomFieldJoinMethod customFieldsJoin;
    private readonly ICurrentUserService currentUserService;
    private readonly ISieveProcessor sieveProcessor;
    private readonly ILookupQueryService lookupQueryService;
    private readonly IUnitOfWork unitOfWork;

    public LookupValueService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService, ISieveProcessor sieveProcessor, ILookupQueryService lookupQueryService, IUnitOfWork unitOfWork) : base(repositoryContext)
    {
        customFieldsJoin = new CustomFieldJoinMethod();
        this.currentUserService = currentUserService;
        this.sieveProcessor = sieveProcessor;
        this.lookupQueryService = lookupQueryService;
        this.unitOfWork = unitOfWork;
    }

    public async Task<LookupValuesGridDTO> GetLookupValuesGrid(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var source = GetLookupValuesBaseSource();

        // The lookup id is read from the Sieve filters by the name "lookupId" and only picks the
        // linked columns; the value rows themselves are narrowed by the whole Sieve model.
        var lookupId = SieveParameterExtractor.GetIntFromFilters(sieveModel, "lookupId");
        var linkedColumns = await GetLinkedColumns(lookupId, cancellationToken);

        var dataSources = await GetDataSources(cancellationToken);
        var cfDefinitions = await GetAllCustomFields(cancellationToken);

        // Column ids are passed in the order of linkedColumns, so each value's Columns entries
        // follow the same order as the Columns list in the output.
        var lookupValues = await GetLookupValuesWithColumnsGrid(source, sieveModel, cfDefinitions, linkedColumns.Select(column => column.ColumnId), cancellationToken);

        var cfDefinitionBuilder = new CustomFieldDefinitionJoinMethod();
        var output = new LookupValuesGridDTO
        {
            Objects = lookupValues,
            CustomFieldDefinitions = cfDefinitions?.Select(customFields => cfDefinitionBuilder.JoinCustomFieldDefinition(customFields)) ?? [],
            Columns = MapLinkedColumnsToDTO(linkedColumns, dataSources)
        };

        return output;
    }

    /// <summary>
    /// Applies filtering only, so the Sieve model's sorting and paging do not change the total,
    /// which counts the same base source the grid reads.
    /// </summary>
    public Task<int> GetLookupValuesGridCount(SieveModel sieveModel, CancellationToken ct)
    {
        var source = GetLookupValuesBaseSource();
        return sieveProcessor.ApplyFiltering(sieveModel, source).CountAsync(ct);
    }

    public async Task<LookupValuesDTO> GetSampleValues(int lookupId, int limit, bool fetchDescription, CancellationToken ct = default)
    {
        var source = GetLookupValuesBaseSource().Where(lookupValue => lookupValue.LookupId == lookupId);
        // Counted before Take, so the caller sees the full size of the lookup. Example: 250 actual
        // values with limit 10 give 10 values and TotalCount 250.
        var totalCount = await source.CountAsync(ct);

        var values = await source
            .OrderBy(x => x.Value)
            .Take(limit)
            .Select(x => new LookupValueDTO
            {
                ValueId = x.ValueId,
                ValueName = x.Value,
                Description = fetchDescription ? x.Description : null,
                Title = x.Title
            })
            .ToListAsync(ct);

        return new LookupValuesDTO
        {
            Values = values,
            TotalCount = totalCount
        };
    }

    public async Task<ColumnLookupDTO> GetLookupValuesCount(int columnId, CancellationToken ct = default)
    {
        // Throws ObjectNotFoundException when no lookup owns the column, before the custom fields
        // or values are queried.
        var lookup = await GetLookupByColumnId(columnId, ct);
        var cfDefinitions = await GetAllCustomFields(ct);

        var lookupValuesWithColumn = await GetLookupValuesWithColumns(columnId, lookup.LookupId, cfDefinitions, ct);

        var cfDefinitionBuilder = new CustomFieldDefinitionJoinMethod();
        var output = new ColumnLookupDTO
        {
            Id = lookup.LookupId,
            DisplayName = DisplayNameTool.CreateDisplayName(schema: null, name: lookup.Name, title: lookup.Title),
            Values = new LookupValuesDTO
            {
                Values = lookupValuesWithColumn,
                CustomFields = cfDefinitions?.Select(cfDefinitionBuilder.JoinCustomFieldDefinition) ?? []
            }
        };

        return output;
    }

    /// <summary>
    /// A value id with no matching row gives the int default 0 rather than an exception.
    /// </summary>
    public Task<int> GetLookupId(int valueId, CancellationToken ct = default)
    {
        return RepositoryContext.LookupsValues
            .Where(lv => lv.ValueId == valueId)
            .Select(lv => lv.LookupId)
            .FirstOrDefaultAsync(ct);
    }

    protected override async Task<CustomFieldsData> GetCustomFieldsData(int id, SharedObjectTypeEnum.ObjectType objectType)
    {
        CheckingParameters.CheckIfNonNegativeId(id);

        var lookup = await RepositoryContext.LookupsValues
            .FirstOrDefaultAsync(x => x.ValueId == id);

        // Custom fields for this service are read from the LookupsValues table by value id.
        return lookup ?? throw new ObjectNotFoundException($"LookupValue with id '{id}' is not found.");
    }

    protected override Expression<Func<CustomFields, bool>> GetVisibilityPredicate()
    {
        // Only fields whose LookupValueVisibility is exactly true are kept; false and null are
        // both excluded.
        return customField => customField.LookupValueVisibility == true;
    }

    private IQueryable<LookupsValues> GetLookupValuesBaseSource()
    {
        return RepositoryContext.LookupsValues
                .AsNoTracking()
                .Where(lookupsValue => lookupsValue.Status == ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual));
    }

    /// <summary>
    /// Permissions are loaded for the current user first because FilterByDocumentationView needs
    /// them to drop columns the user may not view before the projection runs.
    /// </summary>
    private async Task<List<Columns>> GetLinkedColumns(int lookupId, CancellationToken ct)
    {
        var permissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(ct);

        return await RepositoryContext.Columns
            .AsNoTracking()
            .Where(x => x.LookupId == lookupId)
            .FilterByDocumentationView(RepositoryContext, currentUserService, permissions)
            .Select(LookupProjections.GetLinkedColumnsProjection)
            .ToListAsync(ct);
    }

    private async Task<IEnumerable<LookupValueDTO>> GetLookupValuesWithColumns(int columnId, int lookupId, IEnumerable<CustomFields> cfDefinitions, CancellationToken ct)
    {
        var lookupValuesWithColumn = await GetLookupValuesBaseSource()
            .Where(lookupValue => lookupValue.LookupId == lookupId)
            .Include(lookupValue => lookupValue.LookupsValuesCount.Where(lvc => lvc.ColumnId == columnId))
            .ToListAsync(ct);

        Func<LookupsValues, LookupValueCountDTO> valueCount = data =>
        {
            var column = data.LookupsValuesCount.FirstOrDefault();

            // A value with no count row for the column gets a null ValueCount here, which the
            // filter below relies on.
            return column is not null ? new LookupValueCountDTO { RowCount = column.RowCount, CreationDate = column.CreationDate } : null;
        };

        // The empty column id list leaves Columns empty. Values without a count are dropped and
        // the rest are ordered by RowCount, largest first. Example: counts 40, none and 7 return
        // two values, 40 then 7.
        return lookupValuesWithColumn
            .Select(LookupValueDtoConverter(cfDefinitions, valueCount, []))
            .Where(lookupValue => lookupValue.ValueCount != null)
            .OrderByDescending(lookupValue => lookupValue.ValueCount.RowCount)
            .ToList();
    }

    private async Task<IEnumerable<LookupValueDTO>> GetLookupValuesWithColumnsGrid(IQueryable<LookupsValues> source, SieveModel sieveModel,
        IEnumerable<CustomFields> cfDefinitions, IEnumerable<int> columnIds, CancellationToken ct)
    {
        // All count rows are included so the converter can look up every linked column. Sieve
        // applies the filters, sorting and paging before the rows are materialized.
        var values = await sieveProcessor.Apply(sieveModel, source
            .Include(x => x.LookupsValuesCount))
            .ToListAsync(ct);

        // Passing null for valueCount leaves ValueCount null on every grid row.
        return values.Select(LookupValueDtoConverter(cfDefinitions, null, columnIds));
    }

    private System.Func<LookupsValues, LookupValueDTO> LookupValueDtoConverter(IEnumerable<CustomFields> cfDefinitions, System.Func<LookupsValues, LookupValueCountDTO> valueCount, IEnumerable<int> columnIds)
    {
        // Builds a row converter from the given definitions, count function and column ids. Each
        // column id gets the RowCount of its matching count row, or null if there is none.
        // Example: ids [3, 5] with only column 5 counted at 12 give (3, null) and (5, 12).
        return lookupsValues => new LookupValueDTO
        {
            ValueId = lookupsValues.ValueId,
            ValueName = lookupsValues.Value,
            Description = lookupsValues.Description,
            Title = lookupsValues.Title,
            Columns = columnIds.Select(colId =>
                new LookupValueColumn(colId, lookupsValues.LookupsValuesCount.FirstOrDefault(count => count.ColumnId == colId)?.RowCount)),
            ValueCount = valueCount?.Invoke(lookupsValues),
            CustomFields = customFieldsJoin.JoinCustomFields(cfDefinitions, lookupsValues)
        };
    }

    private static IEnumerable<ColumnDTO> MapLinkedColumnsToDTO(IEnumerable<Columns> columns, IEnumerable<SimpleDataSourceModel> dataSources)
    {
        // A new builder is made per column. The parent asset is resolved against the data sources
        // loaded once for the grid call.
        return columns.Select(column => new ColumnDTOBuilder()
            .SetBaseData(column)
            .SetParentAsset(column, dataSources)
            .Build());
    }

    private async Task<Lookups> GetLookupByColumnId(int columnId, CancellationToken ct = default)
    {
        // Starts from the lookup query service's base query, narrowed to lookups with a column of
        // this id. Only id, name and title are projected into a new Lookups.
        var query = await lookupQueryService.GetBaseLookupsQuery(lookup => lookup.Columns.Any(col => col.ColumnId == columnId));
        var lookup = await query.Select(x => new Lookups()
        {
            LookupId = x.LookupId,
            Name = x.Name,
            Title = x.Title
        })
            .FirstOrDefaultAsync(ct);
        return lookup ?? throw new ObjectNotFoundException($"Lookup with column_id '{columnId}' is not found.");
    }

    private Task<IList<SimpleDataSourceModel>> GetDataSources(CancellationToken cancellationToken = default)
    {
        // Called once per grid request; the result is used only to set the parent asset of each
        // linked column.
        return unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>(cancellationToken);
    }
}
