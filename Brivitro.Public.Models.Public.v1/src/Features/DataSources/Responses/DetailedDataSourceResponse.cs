/*
 * Extends the simple data source response with a GUID, DBMS version, filter, authentication
 * database, replica set, perspective name, and nested description, metadata and schema settings.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;

public class DetailedDataSourceResponse : SimpleDataSourceResponse
{
    /// <summary>
    /// The constructor creates all three nested objects, so they start non-null, though an object
    /// initializer can still replace them.
    /// </summary>
    public DetailedDataSourceResponse()
    {
        DescriptionPlain = new DescriptionPlainResponse();
        Metadata = new ObjectMetadataResponse();
        SchemaSettings = new SchemaSettingsResponse();
    }

    /// <summary>
    /// Guid is a non-nullable value type, so it reads Guid.Empty when not set.
    /// </summary>
    public Guid Guid { get; init; }

    public string DbmsVersion { get; init; }

    public string Filter { get; init; }

    public string AuthenticationDatabase { get; init; }

    public string ReplicaSet { get; init; }

    public string PerspectiveName { get; init; }

    public DescriptionPlainResponse DescriptionPlain { get; init; }

    public MetadataResponse Metadata { get; init; }

    public SchemaSettingsResponse SchemaSettings { get; init; }
}
