/*
 * Declares an asynchronous query that returns SCTOperation rows of change counts for the given
 * schema update ids, limited to one container and its area ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts
{
    public interface IContainerObjectChangesCountQueryService
    {
        /// <summary>
        /// ct has no default value here, so every caller must pass a token.
        /// </summary>
        Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates, int containerId, int[] areaIds, System.Threading.CancellationToken ct);
    }
}
