/*
 * Builds a deferred query of the column-change rows for one update, limited to objects linked to a
 * set of areas plus the container itself. A row qualifies in two ways. Its table id, or its report
 * id when there is no table id, can appear among area links whose object type is stored in the
 * tables or reports table. Or its database id can appear among area links typed "DATABASE" or
 * "REPORTING". Nothing runs until the caller enumerates the result.
 */
using System.Linq;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers
{
    public class AreaColumnChangesQueryService : BaseService, IAreaColumnChangesQueryService, IContainerColumnChangesQueryService
    {
        public AreaColumnChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        public IQueryable<ColumnsChanges> GetColumnChanges(int id, int containerId, int[] areaIds)
        {
            // The container id is treated as one more area id. For example, areaIds [3, 5] with
            // containerId 9 filters links on areas 3, 5 and 9.
            var filterAreaIds = areaIds.Append(containerId);

            return RepositoryContext.ColumnsChanges
                .Where(x => x.UpdateId == id
                    && (RepositoryContext.AreaLinks
                            .Where(y => filterAreaIds.Contains(y.AreaId)
                                && (SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(y.ObjectType)
                                || SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable().Contains(y.ObjectType)))
                            .Select(y => y.ObjectId)
                            .Contains(x.TableId ?? x.ReportId.Value)
                        || RepositoryContext.AreaLinks
                            .Where(y => filterAreaIds.Contains(y.AreaId) && (y.ObjectType.Equals("DATABASE") || y.ObjectType.Equals("REPORTING")))
                            .Select(y => y.ObjectId)
                            .Contains(x.DatabaseId ?? -1)));
        }
    }
}
