/*
 * Declares a contract that combines procedure change records with parameter change records into a
 * single sequence of ObjectChangeDTO results.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator
{
    public interface IProcedureChangesCreator
    {
        /// <summary>
        /// Both inputs arrive as already-fetched sequences, and the result is one flat sequence
        /// covering both kinds of change.
        /// </summary>
        IEnumerable<ObjectChangeDTO> GetChanges(
            IEnumerable<ProceduresChanges> procedureChanges,
            IEnumerable<ParametersChanges> parametersChanges);
    }
}
