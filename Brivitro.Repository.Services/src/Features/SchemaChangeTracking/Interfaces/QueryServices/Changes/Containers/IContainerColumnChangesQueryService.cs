/*
 * Declares a query for column changes filtered by id, container and area ids. It returns a
 * deferred IQueryable that callers can compose further before it runs.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers
{
    public interface IContainerColumnChangesQueryService
    {
        IQueryable<ColumnsChanges> GetColumnChanges(int id, int containerId, int[] areaIds);
    }
}
