/*
 * Declares an asynchronous query that returns SCTOperation rows of change counts for the given
 * schema update ids and one object id.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts
{
    public interface IObjectChangesCountQueryService
    {
        /// <summary>
        /// ct has no default value, so callers must always supply a token.
        /// </summary>
        Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates, int objectId, CancellationToken ct);
    }
}
