/*
 * Declares write operations for procedure parameters, each with an optional DbTransaction.
 * Parameter is qualified with its namespace so that this type is named explicitly.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Procedures
{
    public interface IParametersCommands
    {
        void UpdateParameterWithCustomFields(Commands.Parameters.Types.Parameter item, DbTransaction transaction = null);
        /// <summary>
        /// Deletion comes as an int array for batches or as a single ObjectId.
        /// </summary>
        void DeleteParameters(int[] ids, DbTransaction transaction = null);
        void DeleteParameter(ObjectId id, DbTransaction transaction = null);
        int? InsertManualParameter(Commands.Parameters.Types.Parameter item, bool isProjectFile, DbTransaction transaction = null);
        void UpdateManualParameter(Commands.Parameters.Types.Parameter item, DbTransaction transaction = null);
    }
}
