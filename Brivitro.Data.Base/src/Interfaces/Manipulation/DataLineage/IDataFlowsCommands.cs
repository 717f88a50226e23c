/*
 * Declares write operations for data lineage: inserting, redirecting and deleting the flows of
 * processes, and the column-level flows between an inflow and an outflow. Every member takes an
 * optional DbTransaction that defaults to null.
 */
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.DataLineage
{
    public interface IDataFlowsCommands
    {
        void UpdateFlowDirection(int flowId, string direction, DbTransaction transaction = null);

        int? InsertFlow(int processId, string direction, SharedObjectTypeEnum.ObjectType objectType, int objectId, UserTypeEnum.UserType source, bool isProjectFile, DbTransaction transaction = null);
        
        void DeleteFlows(int[] ids, DbTransaction transaction = null);

        void DeleteFlow(int flowId, DbTransaction transaction = null);

        void DeleteProcessFlows(DataProcessObject processObject, DbTransaction transaction = null);

        void DeleteObjectRelatedFlows(int objectId, string objectType, DbTransaction transaction = null);

        /// <summary>
        /// A column flow pairs an inflow id with one of its column ids and an outflow id with one
        /// of its column ids. The update form takes the same four ids plus the column flow's own
        /// id.
        /// </summary>
        int? InsertDataColumnFlow(int inflowId, int inflowColumnId, int outflowId, int outflowColumnId, bool isProjectFile, 
            string source, DbTransaction transaction = null);

        void UpdateDataColumnFlow(int dataColumnFlowId, int inflowId, int inflowColumnId, int outflowId, int outflowColumnId, 
            DbTransaction transaction = null);

        void DeleteEmptyDataColumnsFlowsRecords(DbTransaction transaction = null);

        void DeleteDataColumnsFlows(List<int> columnIDs, DbTransaction transaction = null);
    }
}
