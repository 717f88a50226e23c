/*
 * Reports data-lineage statistics from the CacheDataFlows table, limited to the flows the current
 * user may see. Each flow row links an inflow object, a processor and an outflow object, and each
 * has a database id. Both public methods follow the same steps. They load the user's global
 * permissions once, then build three permission-filtered branches through
 * GetCacheDataFlowsWithPermissionsQuery and join them with Concat. Finally they group the rows and
 * count distinct object ids. One method counts objects per database and type; the other counts
 * edges between types.
 */
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Features.DataLineage.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

namespace Brivitro.Persistence.Features.DataLineage
{
    internal class ObjectTypeFlowsRepository : IObjectTypeFlowsRepository
    {
        private CustomRepositoryContext repositoryContext;
        private IBaseCurrentUserService currentUserService;
        private IGlobalPermissionsRepository globalPermissionsRepository;

        public ObjectTypeFlowsRepository(CustomRepositoryContext customRepositoryContext, IBaseCurrentUserService currentUserService, IGlobalPermissionsRepository globalPermissionsRepository)
        {
            this.repositoryContext = customRepositoryContext;
            this.currentUserService = currentUserService;
            this.globalPermissionsRepository = globalPermissionsRepository;
        }

        public async Task<IList<DataLineageObjectTypeFlow>> GetObjectTypeFlowWithCounters(CancellationToken cancellationToken = default)
        {
            // The permissions are loaded once and passed to all three branches, so every branch is
            // filtered against the same permission set.
            var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            // The three branches give the edges of a chain. Example: inflow in database 1,
            // processor in 2, outflow in 3. The first branch drops it. The second adds
            // processor→outflow and the third adds inflow→processor. With inflow in 1, processor
            // in 1 and outflow in 2, the first branch adds inflow→outflow, the third adds
            // inflow→processor, and the second drops it.
            var inflowUnion = GetCacheDataFlowsWithPermissionsQuery(globalPermissions,
                flow => flow.InflowObjectDatabaseId.HasValue && flow.OutflowObjectDatabaseId.HasValue &&
                (
                    flow.InflowObjectDatabaseId == flow.ProcessorDatabaseId ||
                    flow.OutflowObjectDatabaseId == flow.ProcessorDatabaseId
                )
                )
                .Select(flow => new { InflowDatabaseId = flow.InflowObjectDatabaseId.Value, InflowObjectId = flow.InflowObjectId.Value, InflowObjectType = flow.InflowObjectType, OutflowDatabaseId = flow.OutflowObjectDatabaseId.Value, OutflowObjectId = flow.OutflowId.Value, OutflowObjectType = flow.OutflowObjectType })
                .Concat(
                    GetCacheDataFlowsWithPermissionsQuery(globalPermissions, flow => flow.OutflowObjectDatabaseId.HasValue &&
                                        (!flow.InflowObjectDatabaseId.HasValue || flow.InflowObjectDatabaseId != flow.ProcessorDatabaseId))
                        .Select(flow => new { InflowDatabaseId = flow.ProcessorDatabaseId, InflowObjectId = flow.ProcessorId, InflowObjectType = flow.ProcessorType, OutflowDatabaseId = flow.OutflowObjectDatabaseId.Value, OutflowObjectId = flow.OutflowId.Value, OutflowObjectType = flow.OutflowObjectType })
                        )
                .Concat(
                    GetCacheDataFlowsWithPermissionsQuery(globalPermissions, flow => flow.InflowObjectDatabaseId.HasValue &&
                                        (!flow.OutflowObjectDatabaseId.HasValue || flow.OutflowObjectDatabaseId != flow.ProcessorDatabaseId))
                        .Select(flow => new { InflowDatabaseId = flow.InflowObjectDatabaseId.Value, InflowObjectId = flow.InflowObjectId.Value, InflowObjectType = flow.InflowObjectType, OutflowDatabaseId = flow.ProcessorDatabaseId, OutflowObjectId = flow.ProcessorId, OutflowObjectType = flow.ProcessorType })
                        );

            // Edges are grouped by type and database on both ends, so each result row is one
            // type-to-type link between two data sources.
            var grouped = inflowUnion.GroupBy(flow => new { flow.InflowObjectType, flow.InflowDatabaseId, flow.OutflowObjectType, flow.OutflowDatabaseId });

            // The branches, the grouping and the counts are only composed as a query up to here,
            // and they run against the database when the list is materialized.
            var result = await grouped.Select(group => new DataLineageObjectTypeFlow
                {
                    Inflow = new ObjectTypeWithCounter
                    {
                        ObjectType = group.Key.InflowObjectType,
                        DataSourceId = group.Key.InflowDatabaseId,
                        Count = group.Select(flow => flow.InflowObjectId).Distinct().Count()
                    },
                    Outflow = new ObjectTypeWithCounter
                    {
                        ObjectType = group.Key.OutflowObjectType,
                        DataSourceId = group.Key.OutflowDatabaseId,
                        Count = group.Select(flow => flow.OutflowObjectId).Distinct().Count()
                    }
                }).ToListAsync(cancellationToken);

            return result;
        }

        public async Task<IList<ObjectTypeWithCounter>> GetObjectTypeWithCounters(CancellationToken cancellationToken = default)
        {
            var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

            // Inflow and outflow objects count whenever their database id is present. A processor
            // counts only when one end's database id is missing, or when neither end shares its
            // database. Example: inflow in 1, processor in 1, outflow in 2 leaves the processor
            // out. Inflow in 1, processor in 2, outflow in 3 includes it.
            var inflowUnion = GetCacheDataFlowsWithPermissionsQuery(globalPermissions, 
                flow => flow.InflowObjectDatabaseId.HasValue)
                .Select(flow => new { DatabaseId = flow.InflowObjectDatabaseId.Value, ObjectId = flow.InflowObjectId.Value, ObjectType = flow.InflowObjectType})
                .Concat(
                    GetCacheDataFlowsWithPermissionsQuery(globalPermissions, flow => (!flow.InflowObjectDatabaseId.HasValue || !flow.OutflowObjectDatabaseId.HasValue) ||
                                        (flow.InflowObjectDatabaseId != flow.ProcessorDatabaseId && flow.OutflowObjectDatabaseId != flow.ProcessorDatabaseId))
                        .Select(flow => new { DatabaseId = flow.ProcessorDatabaseId, ObjectId = flow.ProcessorId, ObjectType = flow.ProcessorType })
                        )
                .Concat(
                    GetCacheDataFlowsWithPermissionsQuery(globalPermissions, flow => flow.OutflowObjectDatabaseId.HasValue)
                        .Select(flow => new { DatabaseId = flow.OutflowObjectDatabaseId.Value, ObjectId = flow.OutflowObjectId.Value, ObjectType = flow.OutflowObjectType })
                        );
            // Rows are grouped per data source and object type, so the same type in two databases
            // gives two counters.
            var grouped = inflowUnion.GroupBy(flow=>new {flow.DatabaseId, flow.ObjectType});

            var result = await grouped.Select(group => new ObjectTypeWithCounter
            {
                    DataSourceId = group.Key.DatabaseId,
                    ObjectType = group.Key.ObjectType,
                    Count = group.Select(flow => flow.ObjectId).Distinct().Count()
                }).ToListAsync(cancellationToken);

            return result;
        }

        private IQueryable<CacheDataFlows> GetCacheDataFlowsWithPermissionsQuery(IPermissionsFull globalPermissions ,Expression<System.Func<CacheDataFlows, bool>> filterExpression = null)
        {
            // Starts from the whole CacheDataFlows set. The optional filter narrows it before the
            // permission filter is added.
            IQueryable<CacheDataFlows> query = repositoryContext.CacheDataFlows;

            // A null filter leaves every row for the permission filter alone.
            if (filterExpression != null)
            {
                query = query.Where(filterExpression);
            }

            // Each caller's branch gets the documentation-view permission filter here, using the
            // current user and the permissions that were passed in.
            return query.FilterByDocumentationView(repositoryContext, currentUserService, globalPermissions);
        }
    }
}
