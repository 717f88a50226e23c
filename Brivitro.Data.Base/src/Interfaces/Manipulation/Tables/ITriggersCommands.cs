/*
 * Declares the writes on triggers: updating one or many, and deleting by id with a Server variant
 * and a variant taking isProjectFile.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Tables
{
    public interface ITriggersCommands
    {
        void UpdateTriggers(Commands.Parameters.Types.Trigger[] items, DbTransaction transaction = null);

        void UpdateTrigger(Commands.Parameters.Types.Trigger item, DbTransaction transaction = null);

        void DeleteTriggersServer(int[] ids, DbTransaction transaction = null);

        /// <summary>
        /// Differs from DeleteTriggersServer only by the isProjectFile flag.
        /// </summary>
        void DeleteTriggers(int[] ids, bool isProjectFile, DbTransaction transaction = null);

        void DeleteTriggerServer(Commands.Parameters.Types.ObjectId id, DbTransaction transaction = null);
    }
}
