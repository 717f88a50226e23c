/*
 * Builds a database DTO from a Databases entity in one pass. Map creates the target instance and
 * stores it in the result field, then runs a fixed chain: it copies the plain columns, attaches
 * the description and metadata through the join helpers, optionally copies connection credentials,
 * and finally sets the custom fields and permissions. Each step writes into the shared result
 * field instead of passing a value along. As a result, the public Join methods act on whatever DTO
 * the latest Map call created, and Map must have run first. Subclasses can override Default to
 * change the column copy.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Repository.Services.JoinMethods;

namespace Brivitro.Repository.Services.Features.Databases.Builders;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public class BaseDatabaseDTOMapper
{
    protected readonly MetadataJoinMethod metadataJoin;
    protected readonly CustomFieldJoinMethod customFieldsJoin;
    protected readonly DescriptionJoinMethod descriptionJoin;
    /// <summary>
    /// Holds the DTO under construction. Each Map call replaces it, so one instance builds one DTO
    /// at a time, and the fluent methods return this so they chain on the same object.
    /// </summary>
    private BaseDatabaseDTO result;

    public BaseDatabaseDTOMapper()
    {
        this.customFieldsJoin = new CustomFieldJoinMethod();
        this.metadataJoin = new MetadataJoinMethod();
        this.descriptionJoin = new DescriptionJoinMethod();
    }

    /// <summary>
    /// The definitions and join arguments are handed straight to the join helpers.
    /// joinCFDefinitions picks which custom-field join runs, and the two permission flags decide
    /// whether credentials are copied and whether documentation editing is reported.
    /// </summary>
    public T Map<T>(Databases data, IEnumerable<CustomFields> definitions = null, DatabasesJoinsEnum.DatabasesJoins[] join = null, bool hasSourceConnectionViewPermission = false, bool hasEditPermission = false, bool joinCFDefinitions = false) where T : BaseDatabaseDTO, new()
    {
        // Created as T so the final as T cast returns this same instance, with its
        // subclass-specific properties intact.
        result = new T();

        // Default must run first because it sets Description to null, which JoinDescription then
        // fills in; reversing the order would lose the description.
        this.Default(data)
            .JoinDescription(data, join)
            .JoinMetadata(data, join)
            .JoinSourceConnectionView(data, hasSourceConnectionViewPermission);

        if (joinCFDefinitions)
            JoinCustomFieldsWithDefinitions(definitions, data);
        else JoinCustomFields(definitions, data);

        // Only the documentation-edit flag is set; every other permission member keeps its
        // default.
        result.Permissions = new CollectionPermissionDTO()
        {
            HasDocumentationEdit = hasEditPermission
        };

        return result as T;
    }

    /// <summary>
    /// Copies the entity columns one to one, except Dbms and Class, which are resolved through the
    /// lookup services, and Database, which SetNames derives.
    /// </summary>
    protected virtual BaseDatabaseDTOMapper Default(Databases data)
    {
        result.Id = data.DatabaseId;
        result.DisplayName = data.Title;
        result.Title = data.Title;
        result.Description = null;
        result.Dbms = DbmsService.GetDbms(data.Type);
        result.Class = ClassService.GetClass(data.Class);
        SetNames(data);

        result.UseDifferentSchema = data.DifferentSchema;
        result.HasMultipleSchemas = data.MultipleSchemas;

        result.ServiceName = data.ServiceName;
        result.NetworkAlias = data.NetworkAlias;
        result.WindowsAuthentication = data.WindowsAuthentication;
        result.ConnectionType = data.ConnectionType;
        result.DbmsVersion = data.DbmsVersion;
        result.Filter = data.Filter;
        result.SslKeyPath = data.SslKeyPath;
        result.SslCertPath = data.SslCertPath;
        result.SslCaPath = data.SslCaPath;
        result.SslCipher = data.SslCipher;

        return this;
    }

    public BaseDatabaseDTOMapper JoinSourceConnectionView(Databases data, bool hasSourceConnectionViewPermission = false)
    {
        // Without the permission, Host, Port, Username and Password stay as the fresh T instance
        // left them, so credentials are copied only when this flag is true.
        if (hasSourceConnectionViewPermission)
        {
            result.Host = data.Host;
            result.Port = data.Port;
            result.Username = data.User;
            result.Password = data.Password;
        }

        return this;
    }

    private void SetNames(Databases data)
    {
        // The MONGODB match is case-sensitive, and a null Type skips both MongoDB branches. A null
        // DifferentSchema counts as false here.
        if ((data.Type?.Equals("MONGODB") ?? false) && data.DifferentSchema.GetValueOrDefault())
        {
            this.result.Database = string.Empty;
        }
        else if ((data.Type?.Equals("MONGODB") ?? false) && !string.IsNullOrEmpty(data.Name))
        {
            // Example: Name "a","b" (with the quotes) splits on the comma, the quotes become
            // spaces and are trimmed, and the result is a, b.
            var databases = data.Name.Split(',');
            result.Database = string.Join(", ", databases.Select(x => x.Replace('"', ' ').Trim()));
        }
        else
        {
            result.Database = data.Name;
        }
        result.DisplayName = data.Title;
    }

    public BaseDatabaseDTOMapper JoinMetadata(Databases data, DatabasesJoinsEnum.DatabasesJoins[] join = null)
    {
        // Metadata is assigned whatever the helper returns, and a null join list is passed through
        // unchanged.
        this.result.Metadata = this.metadataJoin.JoinMetadata(data, join);

        return this;
    }

    public BaseDatabaseDTOMapper JoinDescription(Databases data, DatabasesJoinsEnum.DatabasesJoins[] join = null)
    {
        this.result.Description = this.descriptionJoin.JoinDescription(data, join);

        return this;
    }

    public BaseDatabaseDTOMapper JoinCustomFields(IEnumerable<CustomFields> definitions, Databases data)
    {
        this.result.CustomFields = this.customFieldsJoin.JoinCustomFields(definitions, data);

        return this;
    }

    public BaseDatabaseDTOMapper JoinCustomFieldsWithDefinitions(IEnumerable<CustomFields> definitions, Databases data)
    {
        // This is the alternative to JoinCustomFields that Map selects when joinCFDefinitions is
        // true; both overwrite CustomFields.
        this.result.CustomFields = this.customFieldsJoin.JoinCustomFieldsWithDefinitions(definitions, data);

        return this;
    }
}
