/*
 * Describes how a data source is reached: host and port, connection type and role, service, alias
 * and instance names, a multi-host value, Windows authentication flag, user and SSL settings.
 */
namespace Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;

public class ConnectionSettingsResponse
{
    public string Host { get; init; }

    public string ConnectionType { get; init; }

    public string ConnectionRole { get; init; }

    public string ServiceName { get; init; }

    public string NetworkAlias { get; init; }

    public int? Port { get; init; }

    public string InstanceIdentifier { get; init; }

    // ReSharper disable once InconsistentNaming
    public string OracleSID { get; set; }

    public string MultiHost { get; init; }

    public bool? WindowsAuthentication { get; init; }

    public string User { get; init; }

    /// <summary>
    /// SSL stays null unless set; OracleSID, unlike the other members, has a public setter and can
    /// change after construction.
    /// </summary>
    public SSLResponse SSL { get; init; }
}
