/*
 * Declares the writes on unique constraints and their column links: insert, update, a user variant
 * of update, a transactional update, and deletes of a single constraint, a batch of ids or just a
 * constraint's columns. All members take an optional DbTransaction defaulting to null.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Tables
{
    public interface IConstraintsCommands
    {
        /// <summary>
        /// The user variant below takes the same ObjectUniqueConstraint type.
        /// </summary>
        void UpdateUniqueConstraintAndColumns(Commands.Parameters.Types.ObjectUniqueConstraint item, DbTransaction transaction = null);
        void UpdateUserUniqueConstraintAndColumns(Commands.Parameters.Types.ObjectUniqueConstraint item, DbTransaction transaction = null);

        void InsertUniqueConstraintAndColumns(Commands.Parameters.Types.ObjectUniqueConstraint item, DbTransaction transaction = null);

        void UpdateUniqueConstraintTransactionally(Commands.Parameters.Types.ObjectUniqueConstraint item, DbTransaction transaction = null);

        void DeleteUniqueConstraintColumns(Commands.Parameters.Types.ObjectId id, DbTransaction transaction = null);

        /// <summary>
        /// Links a single column through ObjectIdColumnId, unlike the relation counterpart that
        /// takes ObjectIdColumnsIds.
        /// </summary>
        void InsertUniqueConstraintColumn(Commands.Parameters.Types.ObjectIdColumnId item, DbTransaction transaction = null);

        /// <summary>
        /// Batch delete by plain ids, where DeleteUniqueConstraint takes one ObjectId.
        /// </summary>
        void DeleteUniqueConstraints(int[] ids, DbTransaction transaction = null);

        void DeleteUniqueConstraint(Commands.Parameters.Types.ObjectId id, DbTransaction transaction = null);
    }
}
