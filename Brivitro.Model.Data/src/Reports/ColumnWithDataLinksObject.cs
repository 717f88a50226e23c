using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.Model.Data.Reports;

/// <summary>
/// A column row that also carries the glossary term and lookup it is linked to, all nullable.
/// </summary>
public class ColumnWithDataLinksObject : ColumnObject, IObjectForDataLinkData
{
    public int? DataLinkTermDocumentationId { get; set; }
    public string? DataLinkTermDocumentationTitle { get; set; }
    public int? DataLinkTermId { get; set; }
    public string? DataLinkTermType { get; set; }
    public string? DataLinkTermTitle { get; set; }
    public string? DataLinkTermDescriptionPlain { get; set; }
    public string? LookupName { get; set; }
    public int? LookupDatabaseId { get; set; }
    public string? LookupDescriptionPlain { get; set; }

    public ColumnWithDataLinksObject()
    {
    }

    public ColumnWithDataLinksObject(DbDataReader data) : this()
    {
        this.Initialize(data);
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// The link fields are set before the base column fields, so a base override that reads them
    /// sees them already filled.
    /// </summary>
    public override void Initialize(DbDataReader data)
    {
        // Every link column may be null, as happens when the column has no linked term or lookup.
        this.DataLinkTermDocumentationId = data.Field<int?>("data_link_term_documentation_id");
        this.DataLinkTermDocumentationTitle = data.Field<string>("data_link_term_documentation_title");
        this.DataLinkTermId = data.Field<int?>("data_link_term_id");
        this.DataLinkTermType = data.Field<string>("data_link_term_type");
        this.DataLinkTermTitle = data.Field<string>("data_link_term_title");
        this.DataLinkTermDescriptionPlain = data.Field<string>("data_link_term_description_plain");
        this.LookupName = data.Field<string>("lookup_name");
        this.LookupDatabaseId = data.Field<int?>("lookup_database_id");
        this.LookupDescriptionPlain = data.Field<string>("lookup_description_plain");
        base.Initialize(data);
    }
}
