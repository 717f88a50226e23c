/*
 * Extends the single-update lookup with a cancellable list of schema updates for an object id.
 * Paging is optional and defaults to null, and the token defaults to one that never cancels.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Parameters;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts
{
    public interface IObjectSchemaUpdatesQueryService : IBaseSchemaUpdatesQueryService
    {
        Task<IEnumerable<SchemaUpdates>> GetSchemaUpdatesById(int id, OffsetLimitParameters parameters = null, CancellationToken ct = default);
    }
}
