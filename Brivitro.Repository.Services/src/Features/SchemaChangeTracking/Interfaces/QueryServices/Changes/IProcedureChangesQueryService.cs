/*
 * Declares an asynchronous fetch of procedure changes for an id, materialized as a List.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes
{
    public interface IProcedureChangesQueryService
    {
        /// <summary>
        /// processedProcedureId is optional and defaults to null when omitted.
        /// </summary>
        Task<List<ProceduresChanges>> GetProcedureChanges(int id, int? processedProcedureId = null);
    }
}
