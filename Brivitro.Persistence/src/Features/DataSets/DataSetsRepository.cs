/*
 * Handles data set rows stored in the Tables set. Single-item and list projections go through the
 * query provider, so visibility follows the documentation view or edit rule. Link, column,
 * change-tracking and existence lookups query the context directly by table id, with no permission
 * filter. Link lookups match both the object id and an object type from the shared enum's list of
 * types stored in Tables. Custom field writes are set by reflection and saved at once.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Sieve;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.Columns;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Sieve.Models;
using Sieve.Services;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.DataSets;

internal sealed class DataSetsRepository : Repository<Tables>, IDataSetsRepository
{
    private readonly CustomRepositoryContext context;
    private readonly IMapper mapper;
    private readonly ISieveProcessor sieveProcessor;
    private readonly IDataSetsQueryProvider queryProvider;

    public DataSetsRepository(CustomRepositoryContext context, IMapper mapper, ISieveProcessor sieveProcessor, IDataSetsQueryProvider queryProvider)
        : base(context)
    {
        this.context = context;
        this.mapper = mapper;
        this.sieveProcessor = sieveProcessor;
        this.queryProvider = queryProvider;
    }

    /// <summary>
    /// Starts tracking an entity built outside this context, so later property changes can be saved
    /// without reloading it.
    /// </summary>
    public void Attach(Tables table)
    {
        context.Tables.Attach(table);
    }

    /// <summary>
    /// Eager-loads the Database navigation so callers can read the parent database without another
    /// query. Returns null when no table has that id.
    /// </summary>
    public async Task<Tables?> GetWithDatabaseByIdAsync(int objectId, CancellationToken cancellationToken = default)
    {
        return await context.Tables.Include(table => table.Database)
            .FirstOrDefaultAsync(table => table.TableId == objectId, cancellationToken);
    }

    /// <summary>
    /// Goes through the view-filtered query, so an id the user may not view yields default, the
    /// same as a missing id.
    /// </summary>
    public async Task<TResult?> ProjectToFirstOrDefaultAsync<TResult>(int assetId, CancellationToken cancellationToken = default)
    {
        return await (await queryProvider.GetProjectedBaseQueryAsync<TResult>(table => table.TableId == assetId, cancellationToken)).FirstOrDefaultAsync(cancellationToken);
    }

    /// <summary>
    /// Bypasses the permission rules, so any existing data set id returns its projection.
    /// </summary>
    public Task<TResult?> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int datasetId, CancellationToken cancellationToken = default)
    {
        return queryProvider.GetBaseQueryWithoutPermissions<TResult>(table => table.TableId == datasetId).FirstOrDefaultAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleDomainResponse>> GetDomainsByIdAsync(int dataSetId, CancellationToken cancellationToken = default)
    {
        // Link rows are matched on both id and type, so a link for another kind of object that
        // shares the same numeric id is not returned.
        var dataSourceTypes = SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable();
        return await context.DomainLinks
            .Where(domainLink => domainLink.ObjectId == dataSetId && dataSourceTypes.Contains(domainLink.ObjectType))
            .ProjectTo<SimpleDomainResponse>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleAreaResponse>> GetAreasByIdAsync(int dataSetId, CancellationToken cancellationToken = default)
    {
        // Uses the same id-and-type match as the domain lookup.
        var dataSourceTypes = SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable();
        return await context.AreaLinks
            .Where(areaLink => areaLink.ObjectId == dataSetId && dataSourceTypes.Contains(areaLink.ObjectType))
            .ProjectTo<SimpleAreaResponse>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleGlossaryEntryResponse>> GetGlossaryEntriesByIdAsync(int dataSetId, CancellationToken cancellationToken = default)
    {
        var dataSourceTypes = SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable();
        return await context.GlossaryMappings
            .Where(mapping => mapping.ObjectId == dataSetId && dataSourceTypes.Contains(mapping.ObjectType))
            .ProjectTo<SimpleGlossaryEntryResponse>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Sieve's Apply filters, sorts and pages the columns before projection, so the result may be
    /// one page rather than every column of the data set.
    /// </summary>
    public async Task<IEnumerable<SimpleColumnResponse>> GetColumnsByIdAsync(int dataSetId, ColumnsQueryParameters columnsQueryParameters,
        CancellationToken cancellationToken = default)
    {
        var queryable = context.Columns.Where(column => column.TableId == dataSetId);

        return await sieveProcessor.Apply(columnsQueryParameters, queryable)
            .ProjectTo<SimpleColumnResponse>(mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Returns every column id, without the paging used by the column list.
    /// </summary>
    public async Task<IEnumerable<int>> GetColumnIdsByDatasetIdAsync(int dataSetId, CancellationToken cancellationToken = default)
    {
        return await context.Columns.Where(column => column.TableId == dataSetId).Select(column => column.ColumnId).ToListAsync(cancellationToken);
    }

    public async Task<int> GetColumnsCountByIdAsync(int dataSetId, CancellationToken cancellationToken = default)
    {
        return await context.Columns.Where(column => column.TableId == dataSetId).CountAsync(cancellationToken);
    }

    public async Task<int> GetSchemaChangeTrackingCountByIdAsync(int dataSetId, CancellationToken cancellationToken = default)
    {
        return await context.TablesChanges.Where(change => change.TableId == dataSetId).CountAsync(cancellationToken);
    }

    public Task<bool> ExistsAsync(int dataSetId, CancellationToken cancellationToken = default)
    {
        return context.Tables.AnyAsync(table => table.TableId == dataSetId, cancellationToken);
    }

    /// <summary>
    /// Loads the full table entity by id and builds the collection from its Fields value.
    /// </summary>
    public async Task<CustomFieldCollection> GetCustomFieldsAsync(int dataSetId, CancellationToken cancellationToken = default)
    {
        var customFields = await context.Tables.FirstOrDefaultAsync(dataSet => dataSet.TableId == dataSetId, cancellationToken);
        return CustomFieldCollection.From(customFields.Fields);
    }

    /// <summary>
    /// Each field name becomes a property name by uppercasing its first letter, so abc becomes Abc,
    /// and the value is set by reflection. Values are trimmed, and a null stays null. All writes
    /// are saved together in one SaveChanges call.
    /// </summary>
    public async Task PutCustomFieldsAsync(int dataSetId, IReadOnlyList<CustomFieldInfo> customFieldInfos, CancellationToken cancellationToken = default)
    {
        var dataSet = await context.Tables.FirstOrDefaultAsync(dataSet => dataSet.TableId == dataSetId, cancellationToken);

        foreach (var singleCustomFieldInfo in customFieldInfos)
            typeof(Tables).GetProperty(singleCustomFieldInfo.Name.FirstLetterToUpper()).SetValue(dataSet, singleCustomFieldInfo.Value?.Trim());

        await context.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// Projection happens before Sieve, so Sieve filters and sorts on members of the projected
    /// type, over rows visible under the view rule.
    /// </summary>
    public async Task<List<T>> ProjectToListAsync<T>(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var baseQuery = (await queryProvider.GetBaseQueryAsync(null, cancellationToken)).ProjectTo<T>(mapper.ConfigurationProvider);
        return await sieveProcessor.Apply(sieveModel, baseQuery).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Same as the previous method, but rows must pass the documentation-edit rule.
    /// </summary>
    public async Task<List<T>> ProjectToListWithEditPermissionsAsync<T>(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var baseQuery = (await queryProvider.GetBaseQueryByDocumentationEditAsync(null, cancellationToken)).ProjectTo<T>(mapper.ConfigurationProvider);
        return await sieveProcessor.Apply(sieveModel, baseQuery).ToListAsync(cancellationToken);
    }
}
