/*
 * Builds a deferred query for the trigger-change rows of one update whose table or database is
 * linked to the given areas or to the container itself. Nothing runs against the database until
 * the caller enumerates the result.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers
{
    public class AreaTriggerChangesQueryService : BaseService, IAreaTriggerChangesQueryService, IContainerTriggerChangesQueryService
    {
        public AreaTriggerChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        /// <summary>
        /// areaIds must not be null, since Append is called on it. An empty array leaves only the
        /// container in the filter.
        /// </summary>
        public IQueryable<TriggersChanges> GetTriggerChanges(int id, int containerId, int[] areaIds)
        {
            // Adding the container id lets the container's own links match. For example, areaIds
            // {3, 5} with containerId 9 gives the filter {3, 5, 9}.
            var filterAreaIds = areaIds.Append(containerId);
            // A row passes when its TableId is among the ObjectIds of filtered links with a type
            // from the shared table-type list, or when its DatabaseId is among those of DATABASE
            // or REPORTING links.
            return RepositoryContext.TriggersChanges
                        .Where(x => x.UpdateId == id &&
                        (
                            RepositoryContext.AreaLinks.Where(
                                y =>
                                    filterAreaIds.Contains(y.AreaId) &&
                                    SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable().Contains(
                                        y.ObjectType))
                                .Select(y => y.ObjectId).Contains(x.TableId) ||
                            RepositoryContext.AreaLinks.Where(
                                    y =>
                                        filterAreaIds.Contains(y.AreaId) &&
                                        (y.ObjectType.Equals("DATABASE") ||
                                        y.ObjectType.Equals("REPORTING")))
                                .Select(y => y.ObjectId).Contains(x.DatabaseId))
                        );
        }
    }
}
