/*
 * Lists the changed attributes of a report: schema, name, object type, subtype, definition,
 * external and folder ids, and both URLs. Each before/current pair goes through the shared
 * comparison, so only differing values reach GetDetails. A null change record yields no rows.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.DetailsCreator;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services.DetailsCreator;

public class ReportChangeDetailsCreator : BaseChangeDetailsCreator, IObjectChangeDetailsCreator
{
    public const string schema = "Schema";
    public const string name = "Name";
    public const string externalId = "External ID";
    public const string folderExternalId = "Folder External ID";
    public const string url = "Url";
    public const string embedUrl = "Embed Url";
    public readonly ReportsChanges reportChanges;

    public ReportChangeDetailsCreator(ReportsChanges reportChanges)
    {
        this.reportChanges = reportChanges;
        // The operation is copied so the base class can put the values in reverse order for a
        // deleted report.
        this.operation = this.reportChanges?.Operation;
    }

    protected override IEnumerable<ChangeDetailsRowDTO> CreateDetails()
    {
        List<ChangeDetailsRowDTO> result = new List<ChangeDetailsRowDTO>();

        // A null record gives an empty list, so no attribute is read from it.
        if (reportChanges == null)
        {
            return result;
        }

        // Rows come out in the order of these calls. Example: a renamed report with only Name
        // changed gives a single Name row.
        result.Add(GetAttributeDetails(schema, reportChanges.BeforeSchema, reportChanges.Schema));
        result.Add(GetAttributeDetails(name, reportChanges.BeforeName, reportChanges.Name));
        result.Add(GetAttributeDetails(objectType, reportChanges.BeforeObjectType, reportChanges.ObjectType));
        result.Add(GetAttributeDetails(subtype, reportChanges.BeforeSubtype, reportChanges.Subtype));
        result.Add(GetAttributeDetails(definition, reportChanges.BeforeDefinition, reportChanges.Definition));
        result.Add(GetAttributeDetails(externalId, reportChanges.BeforeExternalId, reportChanges.ExternalId));
        result.Add(GetAttributeDetails(folderExternalId, reportChanges.BeforeFolderExternalId,
            reportChanges.FolderExternalId));
        result.Add(GetAttributeDetails(url, reportChanges.BeforeUrl, reportChanges.Url));
        result.Add(GetAttributeDetails(embedUrl, reportChanges.BeforeEmbedUrl,
            reportChanges.EmbedUrl));

        return result;
    }
}
