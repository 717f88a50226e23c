using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Model.Data.Reports;

/// <summary>
/// A report row read from a query result, including its external ids and its optional parent
/// object.
/// </summary>
public class ReportObject : ExtendedBaseDataObjectWithCustomFields, IExtendedBaseDataObjectWithCustomFields,
    IObjectWithParent
{
    public string Location { get; set; }
    public string Definition { get; set; }
    public string Language { get; set; }
    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
    public string DescriptionSource { get; private set; }
    public string ExternalId { get; set; }
    public string FolderExternalId { get; set; }
    public string Url { get; set; }
    public string EmbedUrl { get; set; }
    public int? ParentId { get; private set; }
    public string ParentObjectType { get; private set; }

    public ReportObject()
    {
    }

    public ReportObject(DbDataReader data)
    {
        Initialize(data);
    }

    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Own fields are read first and base.Initialize(data) last, so every named column must be
    /// present in the result set.
    /// </summary>
    public override void Initialize(DbDataReader data)
    {
        Location = data.Field<string>("location");
        Definition = data.Field<string>("definition");
        Language = data.Field<string>("language");
        Description = data.Field<string>("description");
        DescriptionPlain = data.Field<string>("description_plain");
        // DescriptionSource, ParentId and ParentObjectType have private setters and are filled
        // only from a data reader.
        DescriptionSource = data.Field<string>("description_source");
        ExternalId = data.Field<string>("external_id");
        FolderExternalId = data.Field<string>("folder_external_id");
        Url = data.Field<string>("url");
        EmbedUrl = data.Field<string>("embed_url");

        // A null ParentId means the report has no parent; ParentObjectType then says nothing
        // further.
        ParentId = data.Field<int?>("parent_id");
        ParentObjectType = data.Field<string>("parent_object_type");

        base.Initialize(data);
    }
}
