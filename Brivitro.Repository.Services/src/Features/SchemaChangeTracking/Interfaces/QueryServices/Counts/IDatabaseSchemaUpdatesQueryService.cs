/*
 * Extends the single-update lookup with a cancellable list of schema updates for an id. The list
 * takes a withChangesOnly flag and optional paging, and both paging and the token default when
 * omitted.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Parameters;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts
{
    public interface IDatabaseSchemaUpdatesQueryService : IBaseSchemaUpdatesQueryService
    {
        Task<IEnumerable<SchemaUpdates>> GetSchemaUpdatesById(int id, bool withChangesOnly, OffsetLimitParameters parameters = null, CancellationToken ct = default);
    }
}
