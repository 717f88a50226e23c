/*
 * Declares inserts of history rows, one at a time or as an array, and of custom fields through a
 * prebuilt SqlCommand, each with an optional DbTransaction.
 */
using Brivitro.Model.Data.History;
using System.Data.Common;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Base.Interfaces.Manipulation.History
{
	public interface IHistoryCommands
    {
        void InsertHistoryRows(HistoryModel[] items, DbTransaction transaction = null);
        void InsertHistoryRow(HistoryModel historyModel, DbTransaction transaction = null);
        void InsertCustomFieldsToHistory(SqlCommand cmd, DbTransaction transaction = null);
    }
}
