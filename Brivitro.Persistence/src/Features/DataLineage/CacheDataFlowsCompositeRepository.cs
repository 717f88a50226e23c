/*
 * Reads data lineage flows between two data sources, narrowed to inflow and outflow context
 * objects, and returns them either as a page or as a count. A filter expression built from the
 * query selects rows of the flows cache. Those rows are then passed through
 * FilterByDocumentationView with the current user's global permissions and grouped so that each
 * inflow, outflow and processor combination appears once. The grouped keys are joined to a
 * combined list of data sets, program sets and reports to attach asset details. Both public
 * methods build the same source, so a page and its count agree on filtering.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Extensions;
using Brivitro.Persistence.Sieve;
using Brivitro.Persistence.Features.DataLineage.Interfaces;
using Brivitro.Persistence.Features.DataSets;
using Brivitro.Persistence.Features.Permissions;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Features.Programs;
using Brivitro.Persistence.Features.Reports;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Brivitro.Persistence.Features.DataLineage;

internal class CacheDataFlowsCompositeRepository : ICacheDataFlowsCompositeRepository
{
    private readonly CustomRepositoryContext dbContext;
    private readonly ISieveProcessor sieveProcessor;
    /// <summary>
    /// Supplies the current user's global permissions for the documentation-view filter on flow
    /// rows. The asset lookup is built without permissions, so this is the only permission input in
    /// the class.
    /// </summary>
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;
    private readonly IBaseCurrentUserService currentUserService;
    /// <summary>
    /// The three query providers each return their assets in the BaseAssetModel shape, which lets
    /// them be concatenated into one lookup.
    /// </summary>
    private readonly IDataSetsQueryProvider dataSetsQueryProvider;
    private readonly IReportsQueryProvider reportsQueryProvider;
    private readonly IProgramSetsQueryProvider programSetsQueryProvider;

    public CacheDataFlowsCompositeRepository(
        CustomRepositoryContext dbContext,
        ISieveProcessor sieveProcessor,
        IGlobalPermissionsRepository globalPermissionsRepository,
        IBaseCurrentUserService currentUserService,
        IDataSetsQueryProvider dataSetsQueryProvider,
        IReportsQueryProvider reportsQueryProvider,
        IProgramSetsQueryProvider programSetsQueryProvider)
    {
        this.dbContext = dbContext;
        this.sieveProcessor = sieveProcessor;
        this.globalPermissionsRepository = globalPermissionsRepository;
        this.currentUserService = currentUserService;
        this.dataSetsQueryProvider = dataSetsQueryProvider;
        this.reportsQueryProvider = reportsQueryProvider;
        this.programSetsQueryProvider = programSetsQueryProvider;
    }

    /// <summary>
    /// Returns one page of flows; Sieve applies filtering, sorting and paging from the query's
    /// SieveModel. When no sort is given, rows are first ordered by the inflow asset's display-name
    /// filter, so paging works over a defined order rather than whatever order the database
    /// returns.
    /// </summary>
    public async Task<IReadOnlyList<DataFlowAssetsModel>> GetFlowAssets(
        IDataSourceLineageFlowObjectsQuery query,
        CancellationToken cancellationToken = default)
    {
        var source = await GetFlowAssetsSource(query, cancellationToken);
        if (string.IsNullOrEmpty(query.SieveModel.Sorts))
        {
            source = source.OrderBy(data => data.InflowDisplayNameFilter);
        }

        return await sieveProcessor
            .Apply(query.SieveModel, source)
            .ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Applies only Sieve filtering, with no sorting or paging. The result is therefore the total
    /// across all pages that GetFlowAssets can return for the same query.
    /// </summary>
    public async Task<int> GetFlowAssetsCount(
        IDataSourceLineageFlowObjectsQuery query,
        CancellationToken cancellationToken = default)
    {
        var source = await GetFlowAssetsSource(query, cancellationToken);

        return await sieveProcessor
            .ApplyFiltering(query.SieveModel, source)
            .CountAsync(cancellationToken);
    }

    /// <summary>
    /// Builds the filter from the query and hands it to the overload that composes the joins,
    /// keeping expression building apart from the join pipeline.
    /// </summary>
    private Task<IQueryable<DataFlowAssetsModel>> GetFlowAssetsSource(
        IDataSourceLineageFlowObjectsQuery query,
        CancellationToken cancellationToken)
    {
        var filterExpression = BuildFilterExpression(query);

        return GetFlowAssetsSource(filterExpression, cancellationToken);
    }

    /// <summary>
    /// Attaches asset details to each grouped flow, matching on type and id together. Inflow and
    /// outflow use GroupJoin plus DefaultIfEmpty, so they are left joins: a flow whose inflow or
    /// outflow object has no matching asset is kept with null details. The processor uses an inner
    /// Join, so a flow whose processor has no matching asset is dropped.
    /// </summary>
    private async Task<IQueryable<DataFlowAssetsModel>> GetFlowAssetsSource(
        Expression<Func<CacheDataFlows, bool>> filterExpression,
            CancellationToken cancellationToken)
    {
        // Only composed here, not executed; the same query is the right side of all three joins.
        var assets = GetBaseObjectsQuery();
        // Awaited because the permission lookup inside is asynchronous; the returned query itself
        // is still deferred.
        var result = await GetCacheDataFlowsQuery(filterExpression, cancellationToken);

        // In the projection, the casts to int? and bool? followed by ?? turn a missing left-joined
        // asset into Id 0 and ShowSchema false. Without them, the outer join would supply null for
        // those non-nullable values. The processor asset comes from an inner join, so it is passed
        // through whole.
        return result
            .GroupJoin(
                assets,
                flow => new { ObjectType = flow.InflowObjectType, ObjectId = flow.InflowObjectId },
                asset => new { ObjectType = asset.Type, ObjectId = asset.Id },
                (flow, inflowAssets) => new { flow, inflowAssets })
            .SelectMany(res => res.inflowAssets.DefaultIfEmpty(),
                (res, inflowAsset) => new { res.flow, inflowAsset })
            .GroupJoin(
                assets,
                flow => new { ObjectType = flow.flow.OutflowObjectType, ObjectId = flow.flow.OutflowObjectId },
                asset => new { ObjectType = asset.Type, ObjectId = asset.Id },
                (flow, outflowAssets) => new { flow, outflowAssets })
            .SelectMany(res => res.outflowAssets.DefaultIfEmpty(),
                (res, outflowAsset) => new { res.flow, outflowAsset })
            .Join(
                assets,
                res => new { ObjectType = res.flow.flow.ProcessorType, ObjectId = res.flow.flow.ProcessorId },
                asset => new { ObjectType = asset.Type, ObjectId = asset.Id },
                (res, processorAsset) => new { res, processorAsset })
            .Select(data => new DataFlowAssetsModel
            {
                InflowDisplayNameFilter = data.res.flow.inflowAsset.DisplayNameFilter,
                InflowAsset = new()
                {
                    Id = (int?)data.res.flow.inflowAsset.Id ?? 0,
                    Name = data.res.flow.inflowAsset.Name,
                    Title = data.res.flow.inflowAsset.Title,
                    ShowSchema = (bool?)data.res.flow.inflowAsset.ShowSchema ?? false,
                    Schema = data.res.flow.inflowAsset.Schema,
                    Type = data.res.flow.inflowAsset.Type,
                    SubType = data.res.flow.inflowAsset.SubType,
                    SubTypeName = data.res.flow.inflowAsset.SubTypeName,
                    ParentId = data.res.flow.inflowAsset.ParentId,
                    ParentType = data.res.flow.inflowAsset.ParentType,
                    Source = data.res.flow.inflowAsset.Source,
                    Status = data.res.flow.inflowAsset.Status,
                    IconId = data.res.flow.inflowAsset.IconId,
                    DataSourceId = data.res.flow.inflowAsset.DataSourceId
                },

                OutflowDisplayNameFilter = data.res.outflowAsset.DisplayNameFilter,
                OutflowAsset = new()
                {
                    Id = (int?)data.res.outflowAsset.Id ?? 0,
                    Name = data.res.outflowAsset.Name,
                    Title = data.res.outflowAsset.Title,
                    ShowSchema = (bool?)data.res.outflowAsset.ShowSchema ?? false,
                    Schema = data.res.outflowAsset.Schema,
                    Type = data.res.outflowAsset.Type,
                    SubType = data.res.outflowAsset.SubType,
                    SubTypeName = data.res.outflowAsset.SubTypeName,
                    ParentId = data.res.outflowAsset.ParentId,
                    ParentType = data.res.outflowAsset.ParentType,
                    Source = data.res.outflowAsset.Source,
                    Status = data.res.outflowAsset.Status,
                    IconId = data.res.outflowAsset.IconId,
                    DataSourceId = data.res.outflowAsset.DataSourceId
                },

                ProcessorDisplayNameFilter = data.processorAsset.DisplayNameFilter,
                ProcessorAsset = data.processorAsset,
            });
    }

    /// <summary>
    /// Selects flow rows that match the filter and pass the documentation-view rule for the current
    /// user. It then groups them by the six key columns, so repeated rows for the same inflow,
    /// outflow and processor collapse into one. Null inflow or outflow ids become 0 in the key; for
    /// example, a row with InflowObjectId null yields a key with InflowObjectId 0 and its original
    /// InflowObjectType.
    /// </summary>
    private async Task<IQueryable<GrouppedCacheDataFlowKeys>> GetCacheDataFlowsQuery(
        Expression<Func<CacheDataFlows, bool>> filterExpression,
        CancellationToken cancellationToken)
    {
        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        return dbContext
            .CacheDataFlows
            .Where(filterExpression)
            .FilterByDocumentationView(dbContext, currentUserService, globalPermissions)
            .GroupBy(res => new
            {
                InflowObjectId = res.InflowObjectId,
                InflowObjectType = res.InflowObjectType,
                OutflowObjectId = res.OutflowObjectId,
                OutflowObjectType = res.OutflowObjectType,
                ProcessorId = res.ProcessorId,
                ProcessorType = res.ProcessorType
            })
            .Select(data => new GrouppedCacheDataFlowKeys
            {
                InflowObjectId = data.Key.InflowObjectId ?? 0,
                InflowObjectType = data.Key.InflowObjectType,
                OutflowObjectId = data.Key.OutflowObjectId ?? 0,
                OutflowObjectType = data.Key.OutflowObjectType,
                ProcessorId = data.Key.ProcessorId,
                ProcessorType = data.Key.ProcessorType
            });
    }

    /// <summary>
    /// Concatenates data sets, program sets and reports into one queryable. Concat keeps duplicates
    /// rather than removing them. Each provider's base query is taken without permissions, so
    /// visibility is limited only through the flow rows.
    /// </summary>
    private IQueryable<BaseAssetModel> GetBaseObjectsQuery()
        => dataSetsQueryProvider.GetBaseQueryWithoutPermissions<BaseAssetModel>()
            .Concat(programSetsQueryProvider.GetBaseQueryWithoutPermissions<BaseAssetModel>())
            .Concat(reportsQueryProvider.GetBaseQueryWithoutPermissions<BaseAssetModel>());

    /// <summary>
    /// Combines four conditions with AndAlso, so a flow row must satisfy all of them. In each data
    /// source check, either the side's object database or the processor's database may match. For
    /// example, with InflowDataSourceId 5 and OutflowDataSourceId 7, a row with
    /// InflowObjectDatabaseId 5, OutflowObjectDatabaseId 9 and ProcessorDatabaseId 7 passes both
    /// checks.
    /// </summary>
    private Expression<Func<CacheDataFlows, bool>> BuildFilterExpression(
        IDataSourceLineageFlowObjectsQuery query)
    {
        // Each context group carries separate ObjectTypes and ObjectIds collections. The
        // conditions below test them with Contains, which EF Core translates into the SQL query.
        var tableInflowContext = query.InflowContextObjects.GetTables();
        var procedureInflowContext = query.InflowContextObjects.GetProcedures();
        var reportInflowContext = query.InflowContextObjects.GetReports();

        var tableOutflowContext = query.OutflowContextObjects.GetTables();
        var procedureOutflowContext = query.OutflowContextObjects.GetProcedures();
        var reportOutflowContext = query.OutflowContextObjects.GetReports();

        Expression<Func<CacheDataFlows, bool>> inflowDataSourceIdCondition = cdf =>
            cdf.InflowObjectDatabaseId == query.InflowDataSourceId
            || cdf.ProcessorDatabaseId == query.InflowDataSourceId;

        Expression<Func<CacheDataFlows, bool>> outflowDataSourceIdCondition = cdf =>
            cdf.OutflowObjectDatabaseId == query.OutflowDataSourceId
            || cdf.ProcessorDatabaseId == query.OutflowDataSourceId;

        // A row passes when its inflow object or its processor belongs to any of the three inflow
        // context groups. Type and id are tested against separate lists: a row matches a group
        // when its type is in that group's type list and its id is in that group's id list.
        Expression<Func<CacheDataFlows, bool>> inflowContextCondition = cdf =>
            (tableInflowContext.ObjectTypes.Contains(cdf.InflowObjectType) && tableInflowContext.ObjectIds.Contains(cdf.InflowObjectId!.Value))
            || (procedureInflowContext.ObjectTypes.Contains(cdf.InflowObjectType) && procedureInflowContext.ObjectIds.Contains(cdf.InflowObjectId!.Value))
            || (reportInflowContext.ObjectTypes.Contains(cdf.InflowObjectType) && reportInflowContext.ObjectIds.Contains(cdf.InflowObjectId!.Value))
            || (tableInflowContext.ObjectTypes.Contains(cdf.ProcessorType) && tableInflowContext.ObjectIds.Contains(cdf.ProcessorId))
            || (procedureInflowContext.ObjectTypes.Contains(cdf.ProcessorType) && procedureInflowContext.ObjectIds.Contains(cdf.ProcessorId))
            || (reportInflowContext.ObjectTypes.Contains(cdf.ProcessorType) && reportInflowContext.ObjectIds.Contains(cdf.ProcessorId));

        // Mirrors the inflow rule for the outflow side. A processor in the outflow context
        // satisfies it even when the outflow object itself is outside that context.
        Expression<Func<CacheDataFlows, bool>> outflowContextCondition = cdf =>
            (tableOutflowContext.ObjectTypes.Contains(cdf.OutflowObjectType) && tableOutflowContext.ObjectIds.Contains(cdf.OutflowObjectId!.Value))
            || (procedureOutflowContext.ObjectTypes.Contains(cdf.OutflowObjectType) && procedureOutflowContext.ObjectIds.Contains(cdf.OutflowObjectId!.Value))
            || (reportOutflowContext.ObjectTypes.Contains(cdf.OutflowObjectType) && reportOutflowContext.ObjectIds.Contains(cdf.OutflowObjectId!.Value))
            || (tableOutflowContext.ObjectTypes.Contains(cdf.ProcessorType) && tableOutflowContext.ObjectIds.Contains(cdf.ProcessorId))
            || (procedureOutflowContext.ObjectTypes.Contains(cdf.ProcessorType) && procedureOutflowContext.ObjectIds.Contains(cdf.ProcessorId))
            || (reportOutflowContext.ObjectTypes.Contains(cdf.ProcessorType) && reportOutflowContext.ObjectIds.Contains(cdf.ProcessorId));

        // Chaining AndAlso yields a single expression over one parameter, so EF Core can translate
        // the whole filter in one Where call.
        return inflowDataSourceIdCondition
               .AndAlso(outflowDataSourceIdCondition)
               .AndAlso(inflowContextCondition)
               .AndAlso(outflowContextCondition);
    }

    /// <summary>
    /// Shape of the grouped flow key that the joins match against. The inflow and outflow ids are
    /// non-nullable here because nulls were replaced with 0 during grouping.
    /// </summary>
    private class GrouppedCacheDataFlowKeys
    {
        public int InflowObjectId { get; init; }
        public string InflowObjectType { get; init; }
        public int OutflowObjectId { get; init; }
        public string OutflowObjectType { get; init; }
        public int ProcessorId { get; init; }
        public string ProcessorType { get; init; }
    }
}
