/*
 * Declares an asynchronous, cancellable listing of the schema updates for one object, returned as
 * SchemaUpdateDTO items.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Parameters;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces
{
    public interface IObjectSchemaUpdatesService
    {
        /// <summary>
        /// Paging parameters are optional and default to null. ct defaults to a token that never
        /// cancels.
        /// </summary>
        Task<IEnumerable<SchemaUpdateDTO>> GetSchemaUpdates(int objectId, OffsetLimitParameters parameters = null, CancellationToken ct = default);
    }
}
