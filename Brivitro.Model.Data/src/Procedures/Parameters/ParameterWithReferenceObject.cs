/*
 * Extends a documented parameter with the data-link term attached to it: the term's id, type,
 * title and plain description, and the id and title of the documentation holding it.
 * Initialize(DbDataReader) reads these six columns and then calls ParameterObject's Initialize,
 * which reads the parameter columns and the custom fields from the same row.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;
using System.Data.Common;

namespace Brivitro.Model.Data.Procedures.Parameters;

public class ParameterWithReferenceObject : ParameterObject, IObjectForDataLinkData
{
    public int? DataLinkTermDocumentationId { get; set; }
    public string DataLinkTermDocumentationTitle { get; set; }
    public int? DataLinkTermId { get; set; }
    public string DataLinkTermType { get; set; }
    public string DataLinkTermTitle { get; set; }
    public string DataLinkTermDescriptionPlain { get; set; }

    public ParameterWithReferenceObject()
    {

    }

    public ParameterWithReferenceObject(DbDataReader data)
    {
        Initialize(data);
    }

    /// <summary>
    /// ParameterObject declares no parameterless Initialize, so this call reaches the
    /// CustomFieldsData one.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
    }
    public override void Initialize(DbDataReader data)
    {
        this.DataLinkTermDocumentationId = data.Field<int?>("data_link_term_documentation_id");
        this.DataLinkTermDocumentationTitle = data.Field<string>("data_link_term_documentation_title");
        this.DataLinkTermId = data.Field<int?>("data_link_term_id");
        this.DataLinkTermType = data.Field<string>("data_link_term_type");
        this.DataLinkTermTitle = data.Field<string>("data_link_term_title");
        this.DataLinkTermDescriptionPlain = data.Field<string>("data_link_term_description_plain");
        base.Initialize(data);
    }
}
