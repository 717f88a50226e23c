/*
 * Declares the 10.2 definition steps, including a changes-history table and its settings row. Each
 * takes a required internalTransaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Upgrade.V10_2.Definition
{
    public interface IDefinitionCommands
    {
        void CreateChangesHistoryTable(DbTransaction internalTransaction);
        void DropUKGlosaryTermsTitle(DbTransaction internalTransaction);
        void InsertSaveHistoryOfChangesRow(DbTransaction internalTransaction);
    }
}
