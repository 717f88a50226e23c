/*
 * Data access for column records: mostly reads and counts, plus one write of custom field values,
 * built on EF Core queries. Most reads start from an IQueryable from the columns query provider,
 * sometimes narrowed by a predicate. That query is then either handed to the Sieve processor for
 * the caller's filtering, sorting and paging, or materialized directly. Other methods query the
 * context's DbSets directly, and lookup value counts start from the lookups query provider. Paired
 * list and count methods build the same base query, but the counts apply Sieve filtering only, so
 * they report every match rather than one page.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Extensions;
using Brivitro.Persistence.Features.Columns.Interfaces;
using Brivitro.Persistence.Features.Columns.Models;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Sieve;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Persistence.Features.Columns;

using Columns = Brivitro.Repository.EntityFrameworkModel.Models.Columns;

internal class ColumnsRepository : IColumnsRepository
{
    private readonly CustomRepositoryContext _customRepositoryContext;
    private readonly IColumnsQueryProvider _columnsQueryProvider;
    private readonly IMapper _mapper;
    private readonly ILookupsQueryProvider _lookupsQueryProvider;
    private readonly ISieveProcessor _sieveProcessor;

    public ColumnsRepository(
        CustomRepositoryContext customRepositoryContext,
        IColumnsQueryProvider columnsQueryProvider,
        IMapper mapper,
        ILookupsQueryProvider lookupsQueryProvider,
        ISieveProcessor sieveProcessor)
    {
        _customRepositoryContext = customRepositoryContext;
        _columnsQueryProvider = columnsQueryProvider;
        _mapper = mapper;
        _lookupsQueryProvider = lookupsQueryProvider;
        _sieveProcessor = sieveProcessor;
    }

    /// <summary>
    /// Awaits the provider to get a projected query filtered to this id, then awaits the single-row
    /// fetch; yields default when no column matches.
    /// </summary>
    public async Task<TResult?> ProjectToFirstOrDefaultAsync<TResult>(
        int columnId,
        CancellationToken cancellationToken = default)
        => await (await _columnsQueryProvider.GetProjectedBaseQueryAsync<TResult>(column => column.ColumnId == columnId, cancellationToken))
            .FirstOrDefaultAsync(cancellationToken);

    /// <summary>
    /// Unlike ProjectToFirstOrDefaultAsync, the query comes from a synchronous provider call, so
    /// the fetch task is returned without awaiting.
    /// </summary>
    public Task<TResult?> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(
        int columnId,
        CancellationToken cancellationToken = default)
        => _columnsQueryProvider.GetBaseQueryWithoutPermissions<TResult>(column => column.ColumnId == columnId)
            .FirstOrDefaultAsync(cancellationToken);

    public async Task<IList<TResult>> ProjectToListAsync<TResult>(
        SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        // Passes null instead of a predicate, so narrowing, ordering and paging come entirely from
        // the sieve model.
        var queryBase = await _columnsQueryProvider.GetProjectedBaseQueryAsync<TResult>(null, cancellationToken);
        
        return await _sieveProcessor.Apply<TResult>(sieveModel, queryBase).ToListAsync(cancellationToken);
    }

    public async Task<IList<TResult>> ProjectToListWithEditPermissionsAsync<TResult>(
        SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        // Same flow as ProjectToListAsync, but starting from the documentation-edit base query.
        var queryBase = await _columnsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<TResult>(null, cancellationToken);

        return await _sieveProcessor.Apply<TResult>(sieveModel, queryBase).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Filters by membership in columnIds with no Sieve step; an empty sequence makes the Contains
    /// test match nothing, giving an empty list.
    /// </summary>
    public async Task<IList<TResult>> ProjectToListWithEditPermissionsAsync<TResult>(
        IEnumerable<int> columnIds,
        CancellationToken cancellationToken = default)
        => await (await _columnsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<TResult>(column => columnIds.Contains(column.ColumnId), cancellationToken))
            .ToListAsync(cancellationToken);

    /// <summary>
    /// Reads straight from the context's Columns set without any provider query, returning null
    /// when the id is absent.
    /// </summary>
    public async Task<Columns?> GetByIdAsync(int columnId, CancellationToken cancellationToken = default)
        => await _customRepositoryContext.Columns
            .FirstOrDefaultAsync(column => column.ColumnId == columnId, cancellationToken);

    /// <summary>
    /// Glossary mappings cover several object types, so ElementType must equal the Column type
    /// string as well as ElementId matching; ProjectTo builds the response shape inside the
    /// database query.
    /// </summary>
    public async Task<IEnumerable<SimpleGlossaryEntryResponse>> GetGlossaryEntriesByIdAsync(
        int columnId,
        CancellationToken cancellationToken = default)
        => await _customRepositoryContext.GlossaryMappings
            .Where(mapping => mapping.ElementId == columnId &&
                    mapping.ElementType == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column))
            .ProjectTo<SimpleGlossaryEntryResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);

    /// <summary>
    /// Takes lookups linked to this column, joins each to its values, and counts only values whose
    /// status is the Actual short string and that have a LookupsValuesCount row for this same
    /// column. Example: a lookup with 5 values, 3 of them Actual and 2 of those with counts for
    /// column 7, gives 2 for columnId 7.
    /// </summary>
    public async Task<int> GetLookupValuesCount(int columnId, CancellationToken cancellationToken = default)
        => await (await _lookupsQueryProvider.GetBaseQueryAsync(lookup => lookup.Columns.Any(column => column.ColumnId == columnId), cancellationToken))
            .Join(
                _customRepositoryContext.LookupsValues,
                lookup => lookup.LookupId,
                lookupValues => lookupValues.LookupId,
                (lookup, lookupValues) => lookupValues)
            .Where(lookupsValue => lookupsValue.Status == ObjectStatusEnum.StatusToShortString(ObjectStatusEnum.ObjectStatus.Actual)
                        && lookupsValue.LookupsValuesCount.Any(lvc => lvc.ColumnId == columnId))
            .CountAsync(cancellationToken);

    public async Task<IList<Columns>> GetSimilarColumnsByNameOrTitleByIdAsync(
        int columnId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        // The similarity query needs the loaded entity, so a missing column returns an empty list
        // instead of reaching the provider.
        var column = await GetByIdAsync(columnId, cancellationToken);
        if (column is null)
        {
            return new List<Columns>();
        }

        var query = await _columnsQueryProvider.GetSimilarColumnsByTitleOrNameQueryAsync(column, cancellationToken);

        // Apply filters, sorts and pages according to the sieve model.
        return await _sieveProcessor
            .Apply(sieveModel, query)
            .ToListAsync(cancellationToken);
    }

    public async Task<int> GetSimilarColumnsByNameOrTitleCountByIdAsync(
        int columnId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        var column = await GetByIdAsync(columnId, cancellationToken);
        if (column is null)
        {
            // Mirrors the list method, giving 0 when the column does not exist.
            return 0;
        }

        var query = await _columnsQueryProvider.GetSimilarColumnsByTitleOrNameQueryAsync(column, cancellationToken);

        // Applies filtering only, so the count covers every filtered match rather than the current
        // page.
        return await _sieveProcessor
            .ApplyFiltering(sieveModel, query)
            .CountAsync(cancellationToken);
    }

    /// <summary>
    /// Checks existence in the database without loading the entity.
    /// </summary>
    public Task<bool> ExistsAsync(int columnId, CancellationToken cancellationToken = default)
        => _customRepositoryContext.Columns
            .AnyAsync(column => column.ColumnId == columnId, cancellationToken);

    /// <summary>
    /// Loads the column entity and wraps its Fields value in a CustomFieldCollection.
    /// </summary>
    public async Task<CustomFieldCollection> GetCustomFieldsAsync(
        int columnId,
        CancellationToken cancellationToken = default)
        => CustomFieldCollection.From((await _customRepositoryContext.Columns
            .FirstOrDefaultAsync(column => column.ColumnId == columnId, cancellationToken))!.Fields);

    public async Task PutCustomFieldsAsync(
        int columnId,
        IReadOnlyList<CustomFieldInfo> customFieldInfos,
        CancellationToken cancellationToken = default)
    {
        var column = await _customRepositoryContext.Columns
            .FirstOrDefaultAsync(column => column.ColumnId == columnId, cancellationToken);

        foreach (var customFieldInfo in customFieldInfos)
        {
            // Each info name with its first letter uppercased, e.g. "field3" becoming "Field3", is
            // looked up as a property of Columns by reflection and set to the trimmed value; a
            // null value is stored as null.
            typeof(Columns).GetProperty(customFieldInfo.Name.FirstLetterToUpper()).SetValue(column, customFieldInfo.Value?.Trim());
        }
        
        // All property assignments are persisted by one SaveChangesAsync call after the loop.
        await _customRepositoryContext.SaveChangesAsync(cancellationToken);
    }

    public async Task<IList<ColumnsLinkedByTermsModel>> GetLinkedColumnsByTermsByIdAsync(
        int columnId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        var query = await _columnsQueryProvider.GetLinkedColumnsByTermsQueryAsync(columnId, cancellationToken);

        // Defaults the sort to name when the caller gave none; this writes into the caller's
        // sieveModel, so the change remains visible after the call.
        if (string.IsNullOrEmpty(sieveModel.Sorts))
        {
            sieveModel.Sorts = "name";
        }

        return await _sieveProcessor.Apply(sieveModel, query)
            .ToListAsync(cancellationToken);
    }

    public async Task<int> GetLinkedColumnsByTermsCountByIdAsync(
        int columnId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        // Same query as the list method but filtering only, so the default sort set there is not
        // needed here.
        var query = await _columnsQueryProvider.GetLinkedColumnsByTermsQueryAsync(columnId, cancellationToken);

        return await _sieveProcessor
            .ApplyFiltering(sieveModel, query)
            .CountAsync(cancellationToken);
    }

    public async Task<IEnumerable<ColumnWithParentRaw>> GetColumnsWithEditPermissionsByFiltersAsync(
        GetColumnsWithEditPermissionsFilters filters,
        CancellationToken cancellationToken)
    {
        // Throws ArgumentNullException for null filters before any query is built.
        ArgumentNullException.ThrowIfNull(filters);

        // The base query is limited to columns whose table belongs to the given database only when
        // DatabaseId has a value; otherwise null is passed.
        System.Linq.Expressions.Expression<Func<Columns, bool>>? query = filters.DatabaseId.HasValue
            ? column => column.Table!.DatabaseId == filters.DatabaseId
            : null;

        var queryBase = await _columnsQueryProvider
            .GetProjectedBaseQueryByDocumentationEditAsync<ColumnWithParentRaw>(query, cancellationToken);

        // An empty ColumnAndTableNames list leaves the base query unchanged.
        if (filters.ColumnAndTableNames.Any())
        {
            // Each pair becomes a case-insensitive predicate by lowercasing both sides:
            // Orders/CustomerId gives ParentName.ToLower() == "orders" && ColumnName.ToLower() ==
            // "customerid". WhereOr then combines the predicates so that a row matching any pair
            // is kept.
            System.Linq.Expressions.Expression<Func<ColumnWithParentRaw, bool>>[] queries = filters.ColumnAndTableNames
                .Select(columnAndTableNames => new ColumnAndTableName()
                {
                    ColumnName = columnAndTableNames.ColumnName.ToLower(),
                    TableName = columnAndTableNames.TableName.ToLower()
                })
                .Select<ColumnAndTableName, System.Linq.Expressions.Expression<Func<ColumnWithParentRaw, bool>>>(
                    columnAndTableName => column => column.ParentName.ToLower() == columnAndTableName.TableName && column.ColumnName.ToLower() == columnAndTableName.ColumnName)
                .ToArray();

            queryBase = queryBase.WhereOr(queries);
        }

        // Ordering by ColumnDisplayNameFilter before Take makes the first TakeSize rows (20 by
        // default) a fixed, repeatable selection.
        return await queryBase
            .OrderBy(column => column.ColumnDisplayNameFilter)
            .Take(filters.TakeSize)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Eagerly loads the column's Table with its Database and its Report with its Database in one
    /// query, so callers can read either parent chain.
    /// </summary>
    public async Task<Columns?> GetWithTableReportAndDatabaseByIdAsync(int id, CancellationToken cancellationToken = default)
        => await _customRepositoryContext.Columns
            .Include(c => c.Table)
            .ThenInclude(t => t.Database)
            .Include(c => c.Report)
            .ThenInclude(r => r.Database)
            .FirstOrDefaultAsync(c => c.ColumnId == id, cancellationToken);
}
