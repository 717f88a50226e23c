/*
 * Carries one database's mapped fields, including connection credentials, documentation data,
 * custom fields and permissions. It also offers two methods that strip parts of that data from an
 * already built instance. ClearDocumentationViewData empties the documentation content but keeps
 * the custom field definitions. ClearSourceConnectionData removes the host and login details. Each
 * method changes only the properties it assigns, so the two can be used independently.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.CommonModels.Attributes;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;

namespace Brivitro.Repository.Services.Features.DatabasesShared.DTO;
public class BaseDatabaseDTO : ILinkedContainersDTO
{
    public int Id { get; set; }
    public string DisplayName { get; set; }
    public string Title { get; set; }
    public DescriptionDTO? Description { get; set; }
    public CustomFieldDTO[]? CustomFields { get; set; }
    public ValueNameDTO Dbms { get; set; }
    public ValueNameDTO? Class { get; set; }
    public string Database { get; set; }
    public string Host { get; set; }
    public string ServiceName { get; set; }
    public string NetworkAlias { get; set; }
    public int? Port { get; set; }
    public bool? WindowsAuthentication { get; set; }
    public string ConnectionType { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public string DbmsVersion { get; set; }
    public string Filter { get; set; }
    public string SslKeyPath { get; set; }
    public string SslCertPath { get; set; }
    public string SslCaPath { get; set; }
    public string SslCipher { get; set; }
    public MetadataDTO Metadata { get; set; }
    public RatingDTO? Rating { get; set; }
    public bool? UseDifferentSchema { get; set; }
    public bool? HasMultipleSchemas { get; set; }
    public LinkedContainersDTO? LinkedContainers { get; set; }
    /// <summary>
    /// Set to true by ClearDocumentationViewData once the documentation content has been removed.
    /// </summary>
    public bool IsViewableOnly { get; set; }
    public CollectionPermissionDTO Permissions { get; set; }

    public BadgeDefinitionsContainer? BadgeDefinitions { get; set; }
    public void ClearDocumentationViewData()
    {
        // The description is replaced with an object holding three empty strings rather than with
        // null.
        this.Description = GetEmptyDescription();
        this.ConnectionType = null;
        this.IsViewableOnly = true;
        this.Metadata = null;
        this.DbmsVersion = null;
        // Field definitions are kept so the list still shows which fields exist, but every value
        // is emptied.
        this.CustomFields = GetCleanedCustomFields(this.CustomFields);
        this.BadgeDefinitions = null;
    }

    public void ClearSourceConnectionData()
    {
        // Host becomes an empty string, while Port, Username and Password become null.
        this.Host = string.Empty;
        this.Port = null;
        this.Username = null;
        this.Password = null;
    }

    private static DescriptionDTO GetEmptyDescription()
    {
        return new DescriptionDTO(string.Empty, string.Empty, string.Empty);
    }

    private static CustomFieldDTO[] GetCleanedCustomFields(CustomFieldDTO[] customFields)
    {
        // Null input yields null. Each element becomes a new CustomFieldDTO that copies only the
        // definition id and definition and gets an empty value sequence, so any other property
        // takes its default.
        return customFields?.Select(x => new CustomFieldDTO
        {
            CustomFieldDefinitionId = x.CustomFieldDefinitionId,
            Definition = x.Definition,
            Value = Enumerable.Empty<string>()
        }).ToArray();
    }
}
