/*
 * Declares the reads for data lineage flows: flows of a process, flows related to an object in a
 * direction, flows of a processor, counts, existence checks, the columns an object offers for
 * dropdowns, and column-level flows. Every member takes an optional DbTransaction defaulting to
 * null.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Interfaces.Select.DataLineage
{
    public interface IDataFlowsCommands
    {
        List<DataFlowObject> GetFlowsByProcessId(int processId, int? currentObjectDatabaseId,
            DbTransaction transaction = null);

        List<DataFlowObject> GetFlowsRelatedToObject(int objectId, string objectType,
            string direction, int? currentObjectDatabaseId, DbTransaction transaction = null);

        List<DataFlowObject> GetFlowsByProcessor(int processorId, string processorObjectType,
            int? currentObjectDatabaseId, DbTransaction transaction = null);

        /// <summary>
        /// Returns a nullable int, so a caller must handle a missing count as well as zero.
        /// </summary>
        int? CountFlowsForObject(int processorId, string processorObjectType,
            DbTransaction transaction = null);

        int? GetProcessFlowsNumber(int processId, string direction, DbTransaction transaction = null);

        /// <summary>
        /// Takes the object type as SharedObjectTypeEnum.ObjectType, while the other methods here
        /// pass object types as strings.
        /// </summary>
        bool CheckIfFlowExists(int processId, string direction, SharedObjectTypeEnum.ObjectType objectType, int objectId,
            DbTransaction transaction = null);

        /// <summary>
        /// This and the next method both take an object id and return
        /// DataLineageDropdownColumnObject items, one from columns and one from parameters.
        /// </summary>
        List<DataLineageDropdownColumnObject> GetColumnsFromColumnsTableByObjectId(int objectId,
            DbTransaction transaction = null);

        List<DataLineageDropdownColumnObject> GetColumnsFromParametersTableByObjectId(int objectId,
            DbTransaction transaction = null);

        List<DataColumnsFlowObject> GetDataColumnsFlows(List<int> processesIDs, DbTransaction transaction = null);

        /// <summary>
        /// Takes a list of flow ids and returns a single bool for the whole list.
        /// </summary>
        bool CheckIfFlowsAreAssignedInColumns(List<int> dataFlowsIDs,
            DbTransaction transaction = null);
    }
}
