/*
 * Declares the writes on relations and their columns: insert, update with or without columns, user
 * variants of both updates, a transactional update, deletes of one relation, a batch or only its
 * columns, and description updates singly or as an array. All members take an optional
 * DbTransaction defaulting to null.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Tables
{
    public interface IRelationsCommands
    {
        /// <summary>
        /// UpdateRelation further down takes the same ObjectRelation but has no AndColumns suffix.
        /// </summary>
        void UpdateRelationAndColumns(Commands.Parameters.Types.ObjectRelation item, DbTransaction transaction = null);
        void UpdateUserRelationAndColumns(Commands.Parameters.Types.ObjectRelation item, DbTransaction transaction = null);

        void InsertRelationAndColumns(Commands.Parameters.Types.ObjectRelation item, DbTransaction transaction = null);

        void UpdateRelationTransactionally(Commands.Parameters.Types.ObjectRelation item, DbTransaction transaction = null);

        void DeleteRelationColumns(Commands.Parameters.Types.ObjectId id, DbTransaction transaction = null);

        /// <summary>
        /// Takes ObjectIdColumnsIds, so one call carries a set of column ids rather than one.
        /// </summary>
        void InsertRelationColumn(Commands.Parameters.Types.ObjectIdColumnsIds item, DbTransaction transaction = null);

        void DeleteRelations(int[] ids, DbTransaction transaction = null);

        void DeleteRelation(Commands.Parameters.Types.ObjectId id, DbTransaction transaction = null);

        void UpdateRelation(Commands.Parameters.Types.ObjectRelation item, DbTransaction transaction = null);
        void UpdateUserRelation(Commands.Parameters.Types.ObjectRelation item, DbTransaction transaction = null);

        /// <summary>
        /// Array form of UpdateRelationDescription, both using ObjectIdDescription.
        /// </summary>
        void UpdateRelationsDescriptions(Commands.Parameters.Types.ObjectIdDescription[] items, DbTransaction transaction = null);

        void UpdateRelationDescription(Commands.Parameters.Types.ObjectIdDescription item, DbTransaction transaction = null);
    }
}
