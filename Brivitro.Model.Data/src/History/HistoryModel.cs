/*
 * Represents one entry of a change history: which database, table, column and row changed, the new
 * value, and who made the change with which product and client version. An entry comes either from
 * the argument constructor, which turns empty values and negative user ids into null, or from a
 * DbDataReader row. SetFlag then derives the display fields, choosing between the plain and the
 * rich-text value by table and column.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.History
{
    public class HistoryModel : IInitializable
    {
        /// <summary>
        /// The nine table names whose description column SetFlag shows through ValuePlain; they are
        /// compared with ==, so matching is exact and case-sensitive.
        /// </summary>
        private const string TABLES_TABLE_NAME = "tables";
        private const string TERMS_TABLE_NAME = "glossary_terms";
        private const string PROCEDURES_TABLE_NAME = "procedures";
        private const string DATABASE_TABLE_NAME = "databases";
        private const string MODULES_TABLE_NAME = "modules";
        private const string LOOKUPS_TABLE_NAME = "lookups";
        private const string REPORTS_TABLE_NAME = "reports";
        private const string DOMAINS_TABLE_NAME = "domains";
        private const string AREAS_TABLE_NAME = "areas";

        private const string DESCRIPTION_FIELD = "description";
        /// <summary>
        /// Set by SetFlag: false when the shown value is the plain text of a description, true when
        /// Value has also been copied into ValueInHTMLRichText.
        /// </summary>
        public bool isValueInHTMLRichTextDownloaded = false;

        public HistoryModel() { }

        /// <summary>
        /// Unlike the reader constructor, this one does not call SetFlag, so ValueField, DataField,
        /// UserField and ProductField stay null until SetFlag is called.
        /// </summary>
        public HistoryModel(int? databaseId, string tableName, string columnName, int rowId, string value, string valuePlain, int? userId, string product, string clientVersion)
        {
            this.DatabaseId = databaseId;
            this.Table = tableName;
            this.Column = columnName;
            this.RowId = rowId;
            SetValues(value, valuePlain);
            // A negative id is stored as null; a null userId compares false with 0 and so also
            // stays null.
            this.UserId = userId < 0 ? null : userId;
            Product = product;
            ClientVersion = clientVersion;
        }

        public HistoryModel(DbDataReader data)
        {
            Initialize(data);
        }

        public string ValueField { get; set; }
        public string DataField { get; private set; }
        public string UserField { get; private set; }
        public string ProductField { get; private set; }
        public int ChangesHistoryId { get; set; }
        public int? DatabaseId { get; set; }
        public string Table { get; set; }
        public string Column { get; set; }
        public int RowId { get; set; }
        public string Value { get; set; }
        public string ValuePlain { get; set; }
        public string ValueInHTMLRichText { get; set; }
        public DateTime Datetime { get; set; }
        public int? UserId { get; set; }
        public string Product { get; set; }
        public string ClientVersion { get; set; }
        public int? SourceId { get; private set; }
        public DateTime CreationDate { get; private set; }
        public string CreatedBy { get; set; }
        public string LicenseLogin { get; private set; }

        public void Initialize(DbDataReader data)
        {
            ChangesHistoryId = data.Field<int>("changes_history_id");
            DatabaseId = data.Field<int?>("database_id");
            Table = data.Field<string>("table");
            Column = data.Field<string>("column");
            RowId = data.Field<int>("row_id");
            Value = data.Field<string>("value");
            Datetime = data.Field<DateTime>("datetime");
            UserId = data.Field<int?>("user_id");
            Product = data.Field<string>("product");
            ClientVersion = data.Field<string>("client_version");
            SourceId = data.Field<int?>("source_id");
            CreationDate = data.Field<DateTime>("creation_date");
            CreatedBy = data.Field<string>("created_by");
            LicenseLogin = data.Field<string>("license_login");
            // Runs last because it derives the display fields from Value, Datetime, CreatedBy,
            // LicenseLogin and Product read above.
            SetFlag();
        }

        public void SetFlag()
        {
            ValueField = Value;
            // DateTime.ToString() formats with the current culture, so this text differs between
            // machines.
            DataField = Datetime.ToString();
            // Falls back to the license login when no creator name is stored, e.g. CreatedBy null
            // and LicenseLogin "user1" give "user1".
            UserField = CreatedBy ?? LicenseLogin;
            ProductField = Product;
            // Example: Table "procedures" with Column "description" shows ValuePlain and returns
            // early; Table "procedures" with Column "title" falls through to the rich-text branch
            // below.
            if (Table == TABLES_TABLE_NAME || Table == TERMS_TABLE_NAME || Table == DATABASE_TABLE_NAME || Table == PROCEDURES_TABLE_NAME
             || Table == MODULES_TABLE_NAME || Table == LOOKUPS_TABLE_NAME || Table == REPORTS_TABLE_NAME || Table == DOMAINS_TABLE_NAME || Table == AREAS_TABLE_NAME)
            {
                if (Column == DESCRIPTION_FIELD)
                {
                    ValueField = ValuePlain;
                    isValueInHTMLRichTextDownloaded = false;
                    return;
                }
            }

            // Every other table and column pair shows Value itself and also treats it as the
            // rich-text value.
            ValueField = Value;
            ValueInHTMLRichText = Value;
            isValueInHTMLRichTextDownloaded = true;
        }

        private void SetValues(string value, string valuePlain)
        {
            // Null and empty strings are both stored as null, for the raw and the plain value
            // alike.
            if (String.IsNullOrEmpty(value))
            {
                Value = null;
            }
            else
            {
                Value = value;
            }
            if (String.IsNullOrEmpty(valuePlain))
            {
                ValuePlain = null;
            }
            else
            {
                ValuePlain = valuePlain;
            }
        }
    }
}
