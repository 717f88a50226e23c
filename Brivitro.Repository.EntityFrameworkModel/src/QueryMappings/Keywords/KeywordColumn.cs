/*
 * Keyword match on a column. It adds to KeywordTerm the column's id, name, title, type, data type
 * and length, its table's id, name, title, type and subtype, its database's id, name, type and
 * class, and a tag title.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords
{
    public class KeywordColumn : KeywordTerm
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string ColumnDataType { get; set; }
        /// <summary>
        /// ColumnDataLength is a string, not a number.
        /// </summary>
        public string ColumnDataLength { get; set; }
        public string ColumnTitle { get; set; }
        public string TableTitle { get; set; }
        public string TableType { get; set; }
        public string DatabaseName { get; set; }
        public int ColumnId { get; set; }
        public string ColumnType { get; set; }
        public int TableId { get; set; }
        public string TableSubtype { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public string TagTitle { get; set; }
    }
}
