using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.FeedbackWidgetData;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.Tables
{
    /// <summary>
    /// Reads table columns by id, by name or by full path. GetObjectIdByName returns int?, so
    /// callers must handle a null result. The two GetColumns overloads differ only in the int?
    /// columnId. For example, GetColumns(5) and GetColumns(5, "x") both bind to the overload
    /// without columnId. GetColumns(5, null) matches both overloads and does not compile, so cast
    /// the null to (int?) or (string). Every transaction argument is optional and defaults to null.
    /// </summary>
    public interface IColumnsCommands
    {
        /// <summary>
        /// Gets object Id by whole path
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="schema"></param>
        /// <param name="tableName"></param>
        /// <param name="objectType"></param>
        /// <param name="columnName"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        int? GetObjectIdByName(int databaseId, string schema, string tableName, string objectType, string columnName, DbTransaction transaction = null);
        /// <summary>
        /// Gets columns for table
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="columnId"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ColumnObject> GetColumns(int tableId, int? columnId, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Gets columns for table
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ColumnObject> GetColumns(int tableId, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Gets single column
        /// </summary>
        /// <param name="databaseId"></param>
        /// <param name="schema"></param>
        /// <param name="tableName"></param>
        /// <param name="objectType"></param>
        /// <param name="columnName"></param>
        /// <param name="path"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        ColumnViewObject GetObjectByName(int databaseId, string schema, string tableName, string objectType, string columnName, string path, DbTransaction transaction = null);
        /// <summary>
        /// Gets child columns
        /// </summary>
        /// <param name="columnId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        IEnumerable<int> GetChildColumns(int columnId, DbTransaction transaction = null);
        /// <summary>
        /// Gets columns with table and database info
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        IEnumerable<ColumnWithTableAndDatabaseObject> GetColumnsWithTableAndDatabase(IEnumerable<string> fields, DbTransaction transaction = null);
        /// <summary>
        /// Gets columns by name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        IEnumerable<ColumnViewObject> GetColumnsByColumnName(string name, DbTransaction transaction = null);
        /// <summary>
        /// Gets columns for table with references
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="notWithStatus"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ColumnWithReferenceObject> GetColumnsWithReferences(int tableId, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Gets columns for document export
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        List<ColumnDocObject> GetColumnsDoc(int tableId, DbTransaction transaction = null);
        /// <summary>
        /// Gets data for column feedback widget
        /// </summary>
        /// <param name="columnId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        FeedbackWidgetDataObject GetColumnFeedbackWidgetData(int columnId, DbTransaction transaction = null);
        /// <summary>
        /// Checks if column record exists
        /// </summary>
        /// <param name="columnId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        bool CheckIfColumnWithIdExists(int columnId, DbTransaction transaction = null);
    }
}
