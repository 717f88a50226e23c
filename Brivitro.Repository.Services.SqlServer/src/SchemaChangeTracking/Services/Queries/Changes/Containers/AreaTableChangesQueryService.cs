/*
 * Finds the table changes tied to a container and its areas, then merges two result sets.
 * Table-type links are joined to changes by table id, and DATABASE or REPORTING links by database
 * id. Callers get a deferred query, optionally narrowed to one update or projected to its update
 * ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using System;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers
{
    public class AreaTableChangesQueryService : BaseService, IAreaTableChangesQueryService, IContainerTableChangesQueryService
    {
        public AreaTableChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }
        public IQueryable<TablesChanges> GetTableChangesByUpdateId(int containerId, int[] areaIds, int updateId)
        {
            return GetTableChanges(containerId, areaIds).Where(x => x.UpdateId == updateId);
        }
        public IQueryable<TablesChanges> GetTableChanges(int containerId, int[] areaIds)
        {
            // Enumerable.Append throws if areaIds is null, so callers must pass an array, which
            // may be empty.
            var filterAreaIds = areaIds.Append(containerId);
            // The database branch brings in every change of a linked database, even for tables
            // with no link of their own, and Union removes rows that both branches match.
            return RepositoryContext.AreaLinks.Where(y => filterAreaIds.Contains(y.AreaId)
            && SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(y.ObjectType))
            .Join(RepositoryContext.TablesChanges, y => y.ObjectId, x => x.TableId, (y, x) => x)
            .Union(RepositoryContext.AreaLinks.Where(y => filterAreaIds.Contains(y.AreaId)
            && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
            .Join(RepositoryContext.TablesChanges, y => y.ObjectId, x => x.DatabaseId, (y, x) => x));
        }
        public IQueryable<int?> GetTableSchemaUpdateIds(int containerId, int[] areaIds)
        {
            return GetTableChanges(containerId, areaIds).Select(x => x.UpdateId);
        }
    }
}
