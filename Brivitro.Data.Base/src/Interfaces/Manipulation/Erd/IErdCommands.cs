/*
 * Declares write operations for ERD links, nodes, node columns and post-its, each with an optional
 * DbTransaction. Batch methods take arrays, and deletions take int ids.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Erd
{
    public interface IErdCommands
    {
        void InsertOrUpdateErdLinks(ErdLink[] items, DbTransaction transaction = null);
        void InsertErdLink(ErdLink item, DbTransaction transaction = null);
        void UpdateErdLink(ErdLink item, DbTransaction transaction = null);

        void InsertOrUpdateErdNodes(ErdNode[] items, DbTransaction transaction = null);
        void DeleteErdNodes(int[] ids, DbTransaction transaction = null);

        /// <summary>
        /// Node columns have a combined insert-or-delete for batches and a separate delete keyed by
        /// column id.
        /// </summary>
        void InsertOrDeleteErdNodeColumns(ErdNodeColumn[] items, DbTransaction transaction = null);
        void DeleteErdNodeColumnByColumnId(int columnId, DbTransaction transaction = null);

        void InsertOrUpdateErdPostIts(ErdPostIt[] items, DbTransaction transaction = null);
        void DeleteErdPostIts(int[] ids, DbTransaction transaction = null);
    }
}
