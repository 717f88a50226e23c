/*
 * Declares the reads for data lineage processes: processes of a processor, one process by id and
 * column lineage results for a table.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Interfaces.Select.DataLineage
{
    public interface IDataProcessesCommands
    {
        List<DataProcessObject> GetProcessesByProcessorId(int processorId,
            string processorType, DbTransaction transaction = null);

        /// <summary>
        /// Returns a single object rather than a list.
        /// </summary>
        DataProcessObject GetProcessById(int processId, DbTransaction transaction = null);

        List<ColumnDataLineageResult> GetColumnDataLineageResultsForTable(int tableId, DbTransaction transaction = null);
    }
}
