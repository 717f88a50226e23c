/*
 * Declares asynchronous lookups of schema updates: a single update by id, and a cancellable,
 * optionally paged list for one container and its area ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts
{
    public interface IContainerSchemaUpdatesQueryService
    {
        /// <summary>
        /// This repeats the IBaseSchemaUpdatesQueryService signature without inheriting from it. As
        /// a result, an implementation of this interface cannot be passed where the base interface
        /// is expected.
        /// </summary>
        Task<SchemaUpdates> GetSchemaUpdate(int id);

        Task<IEnumerable<SchemaUpdates>> GetSchemaUpdatesById(int containerId, int[] areaIds, OffsetLimitParameters parameters = null, CancellationToken ct = default);
    }
}
