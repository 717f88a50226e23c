/*
 * Declares a contract that merges table, trigger and column change records into one sequence of
 * ObjectChangeDTO results.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.ChangeCreator
{
    public interface ITableChangesCreator
    {
        /// <summary>
        /// Each argument carries one kind of change, and all three feed a single flat result
        /// sequence.
        /// </summary>
        IEnumerable<ObjectChangeDTO> GetChanges(
            IEnumerable<TablesChanges> tableChanges,
            IEnumerable<TriggersChanges> triggersChanges, 
            IEnumerable<ColumnsChanges> columnsChanges);
    }
}
