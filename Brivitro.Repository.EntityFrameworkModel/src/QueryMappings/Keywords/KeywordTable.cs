/*
 * Keyword match on a table. It adds to KeywordTerm the table's id, name, title, type and subtype,
 * its database's id, name, type and class, and a tag title.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords
{
    public class KeywordTable : KeywordTerm
    {
        public string TableName { get; set; }
        public string TableTitle { get; set; }
        public string TableType { get; set; }
        public string DatabaseName { get; set; }
        public int TableId { get; set; }
        public string TableSubtype { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public string TagTitle { get; set; }
    }
}
