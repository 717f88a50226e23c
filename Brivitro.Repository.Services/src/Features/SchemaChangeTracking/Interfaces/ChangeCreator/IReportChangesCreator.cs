/*
 * Declares a contract that merges report, column and parameter change records into a single
 * sequence of ObjectChangeDTO results.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator
{
    public interface IReportChangesCreator
    {
        /// <summary>
        /// Arguments are matched by position, so the first one must hold report changes even though
        /// its parameter is named tableChanges.
        /// </summary>
        IEnumerable<ObjectChangeDTO> GetChanges(
            IEnumerable<ReportsChanges> tableChanges,
            IEnumerable<ParametersChanges> paramterChanges,
            IEnumerable<ColumnsChanges> columnsChanges);
    }
}
