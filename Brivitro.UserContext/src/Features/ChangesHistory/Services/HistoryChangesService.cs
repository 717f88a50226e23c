/*
 * Base for building ChangesHistory records; a subclass supplies only the product name written into
 * each one. OnBaseChange fills a record from its arguments, the product name and
 * ProductVersion.Version. OnDescriptionChange reuses it with the description column name and adds
 * the plain-text value.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.ChangesHistory.Services;
using Brivitro.UserContext.Tools;
using System;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    using ChangesHistory = Brivitro.Repository.EntityFrameworkModel.Models.ChangesHistory;

    public abstract class HistoryChangesService
    {
        public const string DESCRIPTION_COLUMN_VALUE = "description";
        public const string TITLE_COLUMN_VALUE = "title";
        
        /// <summary>
        /// Stays null unless overridden, since the base declares it get-only with no initializer.
        /// </summary>
        public virtual string ProductName { get; }

        public ChangesHistory OnBaseChange(string tableName, string value, string columnName, int rowId, int? databaseId, int userId)
        {
            // Table is stored lower-cased, so "Columns" becomes "columns"; a null table name stays
            // null instead of throwing.
            return new ChangesHistory
            {
                Value = value,
                RowId = rowId,
                Table = tableName?.ToLower(),
                Column = columnName,
                DatabaseId = databaseId,
                UserId = userId,
                Product = ProductName,
                ClientVersion = ProductVersion.Version
            };
        }

        public ChangesHistory OnDescriptionChange(string tableName, string value, int rowId, int? databaseId, int userId, string valuePlain = null)
        {
            // valuePlain defaults to null, so callers that omit it leave ValuePlain empty on the
            // record.
            var result = OnBaseChange(tableName, value, DESCRIPTION_COLUMN_VALUE, rowId, databaseId, userId);
            result.ValuePlain = valuePlain;
            return result;
        }
    }
}
