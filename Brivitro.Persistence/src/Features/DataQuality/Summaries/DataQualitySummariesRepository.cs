/*
 * Builds data-quality summary rows for a database, table, column, domain or area. Each row holds
 * the tested rows, failed rows and creation date of the newest run of one rule instance in that
 * scope. Each public method awaits a private builder, then runs its query with ToListAsync. Every
 * builder starts from the instance base query of the instances query provider, filters instances
 * to the scope, and keeps one run per instance. Domain and area scopes first fetch nested area ids
 * and resolve their linked database and table objects. Both of those builders use the type strings
 * set in the constructor.
 */
using Brivitro.Persistence.Features.Areas.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Instances.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Summaries.Interfaces;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;
using Brivitro.Persistence.Features.Domains.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
namespace Brivitro.Persistence.Features.DataQuality.Summaries;

internal sealed class DataQualitySummariesRepository : IDataQualitySummariesRepository
{
    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IDataQualityInstancesQueryProvider instancesQueryProvider;
    private readonly IDomainsRepository domainsRepository;
    private readonly IAreasRepository areasRepository;
    /// <summary>
    /// String form of the database class, compared with the ObjectType of link rows in the domain
    /// and area builders.
    /// </summary>
    private readonly string databaseType;
    /// <summary>
    /// String form of the table object type, used with databaseType to tell linked tables from
    /// linked databases.
    /// </summary>
    private readonly string tableType;

    public DataQualitySummariesRepository(
        CustomRepositoryContext customRepositoryContext,
        IDataQualityInstancesQueryProvider instancesQueryProvider,
        IDomainsRepository domainsRepository,
        IAreasRepository areasRepository)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.instancesQueryProvider = instancesQueryProvider;
        this.domainsRepository = domainsRepository;
        this.areasRepository = areasRepository;
        // Set once here so that both the link filters and the instance match in one query use the
        // same strings.
        this.databaseType = SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Database);
        this.tableType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table);
    }

    public async Task<IReadOnlyList<DataQualitySummaryRaw>> GetDatabaseSummaryAsync(int databaseId, CancellationToken cancellationToken = default)
    {
        // The inner await only builds the query, and ToListAsync then executes it. The list has
        // one row per matching instance, so it is empty when no instance is in scope.
        return await (await GetDatabaseSummaryBaseQuery(databaseId, cancellationToken)).ToListAsync(cancellationToken);
    }
    
    public async Task<IReadOnlyList<DataQualitySummaryRaw>> GetTableSummaryAsync(int tableId, CancellationToken cancellationToken = default)
    {
        return await (await GetTableSummaryBaseQuery(tableId, cancellationToken)).ToListAsync(cancellationToken);
    }
    
    public async Task<IReadOnlyList<DataQualitySummaryRaw>> GetColumnSummaryAsync(int columnId, CancellationToken cancellationToken = default)
    {
        return await (await GetColumnSummaryBaseQuery(columnId, cancellationToken)).ToListAsync(cancellationToken);
    }
    
    public async Task<IReadOnlyList<DataQualitySummaryRaw>> GetDomainSummaryAsync(int domainId, CancellationToken cancellationToken = default)
    {
        return await (await GetDomainSummaryBaseQuery(domainId, cancellationToken)).ToListAsync(cancellationToken);
    }
    public async Task<IReadOnlyList<DataQualitySummaryRaw>> GetAreaSummaryAsync(int areaId, CancellationToken cancellationToken = default)
    {
        return await (await GetAreaSummaryBaseQuery(areaId, cancellationToken)).ToListAsync(cancellationToken);
    }

    private async Task<IQueryable<DataQualitySummaryRaw>> GetDatabaseSummaryBaseQuery(int databaseId, CancellationToken ct)
    {
        // Runs are sorted newest first and cut to one, so runs at 10:00 and 12:00 give a single
        // row with the 12:00 counts. DefaultIfEmpty keeps instances that have never run, and their
        // run fields come from an absent run rather than the instance being dropped.
        var baseQuery = await instancesQueryProvider.GetBaseQueryAsync(cancellationToken: ct);
        return baseQuery
            .Include(instance => instance.Rule)
            .Where(instance => instance.DatabaseId == databaseId)
            .SelectMany(instance => instance.DqRuleRuns
                .OrderByDescending(run => run.CreationDate)
                .Take(1)
                .DefaultIfEmpty(),
                (instance, lastRun) => new DataQualitySummaryRaw
                {
                    TestedRows = lastRun.TestedRows,
                    FailedRows = lastRun.FailedRows,
                    CreationDate = lastRun.CreationDate
                }
            );
    }
    
    private async Task<IQueryable<DataQualitySummaryRaw>> GetTableSummaryBaseQuery(int tableId, CancellationToken ct)
    {
        // Same shape as the database builder; only the instance column compared with the id
        // differs.
        var baseQuery = await instancesQueryProvider.GetBaseQueryAsync(cancellationToken: ct);
        return baseQuery
            .Include(instance => instance.Rule)
            .Where(instance => instance.TableId == tableId)
            .SelectMany(instance => instance.DqRuleRuns
                    .OrderByDescending(run => run.CreationDate)
                    .Take(1)
                    .DefaultIfEmpty(),
                (instance, lastRun) => new DataQualitySummaryRaw
                {
                    TestedRows = lastRun.TestedRows,
                    FailedRows = lastRun.FailedRows,
                    CreationDate = lastRun.CreationDate
                }
            );
    }
    
    private async Task<IQueryable<DataQualitySummaryRaw>> GetColumnSummaryBaseQuery(int columnId, CancellationToken ct)
    {
        // Same shape again, filtered on ColumnId, so only instances tied to this column are
        // counted.
        var baseQuery = await instancesQueryProvider.GetBaseQueryAsync(cancellationToken: ct);
        return baseQuery
            .Include(instance => instance.Rule)
            .Where(instance => instance.ColumnId == columnId)
            .SelectMany(instance => instance.DqRuleRuns
                    .OrderByDescending(run => run.CreationDate)
                    .Take(1)
                    .DefaultIfEmpty(),
                (instance, lastRun) => new DataQualitySummaryRaw
                {
                    TestedRows = lastRun.TestedRows,
                    FailedRows = lastRun.FailedRows,
                    CreationDate = lastRun.CreationDate
                }
            );
    }

    private async Task<IQueryable<DataQualitySummaryRaw>> GetDomainSummaryBaseQuery(int domainId, CancellationToken ct)
    {
        // The domain itself is not an area id, so its direct links are read separately below,
        // while these ids cover the areas nested under it.
        var areaIds = await domainsRepository.GetNestedAreaIdsAsync(domainId, ct);
        // Links to any object type other than database or table are left out, because instances
        // are matched only on DatabaseId and TableId.
        var availableTypes = new[] { databaseType, tableType };
        // Objects linked directly to the domain, reduced to an id and type pair.
        var query = customRepositoryContext.DomainLinks
            .Where(link => link.DomainId == domainId
                           && availableTypes.Contains(link.ObjectType))
            .Select(link => new { Id = link.ObjectId, Type = link.ObjectType });

        // Objects linked to any nested area. An empty areaIds makes this part match nothing,
        // leaving only the direct links.
        var areaIdsQuery = customRepositoryContext.AreaLinks
            .Where(link => areaIds.Contains(link.AreaId) &&
                           availableTypes.Contains(link.ObjectType))
            .Select(link => new { Id = link.ObjectId, Type = link.ObjectType });

        // Concat joins both link sources, and Distinct collapses pairs found through both. For
        // example, table 7 linked to the domain and to one of its areas yields a single {7, table}
        // pair.
        var linkedObjects =
            query
                .Concat(areaIdsQuery)
                .Distinct();
            
        var baseQuery = await instancesQueryProvider.GetBaseQueryAsync(cancellationToken: ct);
        // An instance is kept when any linked pair matches its database or its table. Any is an
        // existence test, so an instance with DatabaseId 3 and TableId 7 gives one row even when
        // both {3, database} and {7, table} are linked. Matching pairs are still not duplicated by
        // the link query.
        return baseQuery
            .Include(instance => instance.Rule)
            .Where(instance => linkedObjects.Any(linkedObject =>
                    (linkedObject.Type == databaseType && linkedObject.Id == instance.DatabaseId)
                    || (linkedObject.Type == tableType && linkedObject.Id == instance.TableId)
                )
            )
            .SelectMany(instance => instance.DqRuleRuns
                    .OrderByDescending(run => run.CreationDate)
                    .Take(1)
                    .DefaultIfEmpty(),
                (instance, lastRun) => new DataQualitySummaryRaw
                {
                    TestedRows = lastRun.TestedRows,
                    FailedRows = lastRun.FailedRows,
                    CreationDate = lastRun.CreationDate
                }
            );
    }
    
    private async Task<IQueryable<DataQualitySummaryRaw>> GetAreaSummaryBaseQuery(int areaId, CancellationToken ct)
    {
        // Unlike the domain case, the area is itself an area id, so it is appended to cover
        // objects linked directly to it.
        IEnumerable<int> areaIds = await areasRepository.GetNestedAreaIdsAsync(areaId, ct);
        // Append returns a new sequence, so the result must be reassigned for the area's own id to
        // take effect.
        areaIds = areaIds.Append(areaId);

        var availableTypes = new[] { databaseType, tableType };
        // This stays an unexecuted query and is composed into the instance filter below. The
        // distinct pairs are matched against DatabaseId and TableId in the same way as in the
        // domain builder.
        var linkedObjects = customRepositoryContext.AreaLinks
            .Where(link => areaIds.Contains(link.AreaId) &&
                           availableTypes.Contains(link.ObjectType))
            .Select(link => new { Id = link.ObjectId, Type = link.ObjectType })
            .Distinct();
            
        var baseQuery = await instancesQueryProvider.GetBaseQueryAsync(cancellationToken: ct);
        // The filter and projection repeat the domain builder, so one instance yields at most one
        // newest-run row however many linked areas lead to it.
        return baseQuery
            .Include(instance => instance.Rule)
            .Where(instance => linkedObjects.Any(linkedObject =>
                    (linkedObject.Type == databaseType && linkedObject.Id == instance.DatabaseId)
                    || (linkedObject.Type == tableType && linkedObject.Id == instance.TableId)
                )
            )
            .SelectMany(instance => instance.DqRuleRuns
                    .OrderByDescending(run => run.CreationDate)
                    .Take(1)
                    .DefaultIfEmpty(),
                (instance, lastRun) => new DataQualitySummaryRaw
                {
                    TestedRows = lastRun.TestedRows,
                    FailedRows = lastRun.FailedRows,
                    CreationDate = lastRun.CreationDate
                }
            );
    }
}
