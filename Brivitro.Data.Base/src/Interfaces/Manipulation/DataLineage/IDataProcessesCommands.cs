/*
 * Declares write operations for data lineage processes: inserting, renaming and deleting
 * processes, removing a process's flows or all of a processor's processes, and creating lineage
 * for a database's views. Each member takes an optional DbTransaction.
 */
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.DataLineage
{
    public interface IDataProcessesCommands
    {
        void UpdateProcess(int processId, string name, string script,
                            DbTransaction transaction = null);
        
        void UpdateProcessName(int processId, string name,
                                    DbTransaction transaction = null);

        /// <summary>
        /// script defaults to null and comes before transaction, so a caller supplying a
        /// transaction must either pass script positionally (null is allowed) or name the
        /// transaction argument.
        /// </summary>
        int? InsertProcess(string processName, SharedObjectTypeEnum.ObjectType processorType, int processorId, UserTypeEnum.UserType source, bool isProjectFile, string script = null,
                                DbTransaction transaction = null);

        void DeleteProcesses(int[] ids, DbTransaction transaction = null);

        void DeleteProcess(int processInt, DbTransaction transaction = null);

        void DeleteProcessFlows(DataProcessObject processObject, DbTransaction transaction = null);
        
        void DeleteProcessorProcesses(int processorId, string processorType, DbTransaction transaction = null);

        void CreateAutomaticViewsDataLineage(int databaseId, DbTransaction transaction = null);
    }
}
