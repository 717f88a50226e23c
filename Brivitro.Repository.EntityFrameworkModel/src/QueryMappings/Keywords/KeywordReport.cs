/*
 * Keyword match on a report. It adds to KeywordTerm the report's id, name, title, type and
 * subtype, its database's id, name, type and class, and a tag title.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords
{
    public class KeywordReport : KeywordTerm
    {
        public string ReportName { get; set; }
        public string ReportTitle { get; set; }
        public string ReportType { get; set; }
        public string DatabaseName { get; set; }
        public int ReportId { get; set; }
        public string ReportSubtype { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public string TagTitle { get; set; }
    }
}
