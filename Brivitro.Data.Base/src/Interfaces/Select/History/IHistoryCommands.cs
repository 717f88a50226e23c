/*
 * Declares queries that return change-history entries for an object, stored HTML text, title and
 * description pairs, and a configuration model, plus a bool check. History lookups are keyed by an
 * object id together with column and table name strings. Every member ends with an optional
 * DbTransaction that defaults to null.
 */
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.History;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.History
{
    public interface IHistoryCommands
    {
        string SelectHtmlTextForHistoryRichEditControlByChangesHistoryId(int? changesHistoryId, DbTransaction transaction = null);
        /// <summary>
        /// The four history lookups share one argument shape (object id, column name, table name)
        /// and one return type, so they can be swapped at a call site without changing the
        /// arguments.
        /// </summary>
        List<HistoryModel> SelectHistoryValues(int objectId, string columnName, string table, DbTransaction transaction = null);
        List<HistoryModel> SelectHistoryValuesPlain(int objectId, string columnName, string table, DbTransaction transaction = null);
        List<HistoryModel> SelectHistoryValuesPlainForServerRepo(int objectId, string columnName, string tableName, DbTransaction transaction = null);
        List<HistoryModel> SelectHistoryValuesForServerRepo(int objectId, string columnName, string tableName, DbTransaction transaction = null);
        ObjectWithTitleAndDescription SelectColumnTitleAndDescription(int objectId, DbTransaction transaction = null);
        ObjectWithTitleAndHTMLDescriptionHistory SelectTableTitleAndDescription(int objectId, DbTransaction transaction = null);
        /// <summary>
        /// This member and the next take no key, only the optional transaction.
        /// </summary>
        ConfigurationKillerSwitchModel GetConfigurationKillerSwitchModeHistory(DbTransaction transaction = null);
        bool CheckIsConfigurationTableExist(DbTransaction transaction = null);
    }
}
