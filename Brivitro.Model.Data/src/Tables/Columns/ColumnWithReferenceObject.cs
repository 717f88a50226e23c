/*
 * A column documentation record extended with the data-link term and lookup the column refers to,
 * all read from one reader row. These values are exposed through IObjectForDataLinkData.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnWithReferenceObject : ColumnDocObject, IObjectForDataLinkData
    {
        public int? DataLinkTermDocumentationId { get; set; }
        public string DataLinkTermDocumentationTitle { get; set; }
        public int? DataLinkTermId { get; set; }
        public string DataLinkTermType { get; set; }
        public string DataLinkTermTitle { get; set; }
        public string DataLinkTermDescriptionPlain { get; set; }
        public string LookupName { get; set; }
        public int? LookupDatabaseId { get; set; }
        public string LookupDescriptionPlain { get; set; }
        
        /// <summary>
        /// Leaves every reference field unset; only Initialize(DbDataReader) fills them.
        /// </summary>
        public ColumnWithReferenceObject()
        {
        }

        public ColumnWithReferenceObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Fills the term fields first, then the lookup fields, then passes the same reader to
        /// ColumnDocObject so the inherited column data comes from that row too.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            DataLinkTermDocumentationId = data.Field<int?>("data_link_term_documentation_id");
            DataLinkTermDocumentationTitle = data.Field<string>("data_link_term_documentation_title");
            DataLinkTermId = data.Field<int?>("data_link_term_id");
            DataLinkTermType = data.Field<string>("data_link_term_type");
            DataLinkTermTitle = data.Field<string>("data_link_term_title");
            DataLinkTermDescriptionPlain = data.Field<string>("data_link_term_description_plain");
            LookupName = data.Field<string>("lookup_name");
            LookupDatabaseId = data.Field<int?>("lookup_database_id");
            LookupDescriptionPlain = data.Field<string>("lookup_description_plain");
            base.Initialize(data);
        }
    }
}
