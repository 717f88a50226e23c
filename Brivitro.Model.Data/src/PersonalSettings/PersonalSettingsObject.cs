/*
 * Holds one saved connection definition read from a database row: identifiers, credentials, host
 * and service details, SSL and SSH settings, ten generic parameter slots, custom-connector data
 * and import switches. An instance is either built empty and filled through its setters, or built
 * from a DbDataReader, in which case the constructor passes the reader to Initialize. Initialize
 * copies each mapped column of the reader's current row into its property through the Field
 * extension, matching columns by name. Nullable types mark settings a connection may not have,
 * such as a port or Windows authentication.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.PersonalSettings;
public class PersonalSettingsObject : IInitializable
{
    public int ConnectionId { get; set; }
    public int LicenseId { get; set; }
    public int DatabaseId { get; set; }
    public string Name { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
    public bool? WindowsAuthentication { get; set; }
    public bool? DifferentSchema { get; set; }
    public string ConnectionType { get; set; }
    public string ConnectionRole { get; set; }
    public string Host { get; set; }
    public int? Port { get; set; }
    public string ServiceName { get; set; }
    public string OracleSid { get; set; }
    public string InstanceIdentifier { get; set; }
    public string NetworkAlias { get; set; }
    public string Filter { get; set; }
    public bool? MultipleSchemas { get; set; }
    public int? SourceId { get; set; }
    public string SslKeyPath { get; set; }
    public string SslCertPath { get; set; }
    public string SslCaPath { get; set; }
    public string SslCipher { get; set; }
    public string Type { get; set; }
    public string Class { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public string DbmsVersion { get; set; }
    public string SSLType { get; set; }
    public string Perspective { get; set; }
    /// <summary>
    /// Param1 to Param10 are generic slots filled one to one from the columns param1 to param10;
    /// this class gives them no fixed meaning.
    /// </summary>
    public string Param1 { get; set; }
    public string Param2 { get; set; }
    public string Param3 { get; set; }
    public string Param4 { get; set; }
    public string Param5 { get; set; }
    public string Param6 { get; set; }
    public string Param7 { get; set; }
    public string Param8 { get; set; }
    public string Param9 { get; set; }
    public string Param10 { get; set; }
    /// <summary>
    /// Holds the SSH settings as one string; Initialize copies it from ssh_connection_details
    /// without parsing it.
    /// </summary>
    public string SSHConnectionDetailsJson { get; set; }
    public bool IsCustomConnector { get; set; }
    public string CustomConnectorFilePath { get; set; }
    public int? CustomConnectorId { get; set; }
    /// <summary>
    /// AppendOnlyImport and the five import and parsing flags below are not read by Initialize, so
    /// an object built from a reader keeps their defaults (false or null) until a caller sets them.
    /// </summary>
    public bool AppendOnlyImport { get; set; }
    public bool? ImportAutomaticLineage { get; set; }
    public bool? ParseSQL { get; set; }
    public bool? ImportBasicStatistics { get; set; }
    public bool? ImportReportsUsage { get; set; }
    public bool? ImportCopyHistory { get; set; }



    public PersonalSettingsObject()
    {

    }

    /// <summary>
    /// Fills the new object from the reader's current row by delegating to Initialize, so both
    /// entry points share one column mapping.
    /// </summary>
    public PersonalSettingsObject(DbDataReader data)
    {
        Initialize(data);
    }
    /// <summary>
    /// Virtual so a subclass can read further columns and still call this mapping; each assignment
    /// reads one named column, so the order of the statements does not change the result.
    /// </summary>
    public virtual void Initialize(DbDataReader data)
    {
        this.ConnectionId = data.Field<int>("connection_id");
        this.LicenseId = data.Field<int>("license_id");
        this.DatabaseId = data.Field<int>("database_id");
        this.Name = data.Field<string>("name");
        this.User = data.Field<string>("user");
        this.Password = data.Field<string>("password");
        this.WindowsAuthentication = data.Field<bool?>("windows_authentication");
        this.DifferentSchema = data.Field<bool?>("different_schema");
        this.ConnectionType = data.Field<string>("connection_type");
        this.Host = data.Field<string>("host");
        this.Port = data.Field<int?>("port");
        this.ServiceName = data.Field<string>("service_name");
        this.OracleSid = data.Field<string>("oracle_sid");
        this.InstanceIdentifier = data.Field<string>("instance_identifier");
        this.NetworkAlias = data.Field<string>("network_alias");
        this.Filter = data.Field<string>("filter");
        this.MultipleSchemas = data.Field<bool?>("multiple_schemas");
        this.SourceId = data.Field<int?>("source_id");
        this.SslKeyPath = data.Field<string>("ssl_key_path");
        this.SslCertPath = data.Field<string>("ssl_cert_path");
        this.SslCaPath = data.Field<string>("ssl_ca_path");
        this.SslCipher = data.Field<string>("ssl_cipher");
        this.Type = data.Field<string>("type");
        this.Class = data.Field<string>("class");
        this.Title = data.Field<string>("title");
        this.Description = data.Field<string>("description");
        this.DbmsVersion = data.Field<string>("dbms_version");
        this.SSLType = data.Field<string>("ssl_type");
        this.ConnectionRole = data.Field<string>("connection_role");
        // Perspective is the one property here whose column name does not mirror its own: it is
        // read from perspective_name.
        this.Perspective = data.Field<string>("perspective_name");
        Param1 = data.Field<string>("param1");
        Param2 = data.Field<string>("param2");
        Param3 = data.Field<string>("param3");
        Param4 = data.Field<string>("param4");
        Param5 = data.Field<string>("param5");
        Param6 = data.Field<string>("param6");
        Param7 = data.Field<string>("param7");
        Param8 = data.Field<string>("param8");
        Param9 = data.Field<string>("param9");
        Param10 = data.Field<string>("param10");
        // Read as bool rather than bool?, unlike the other flags this method reads.
        IsCustomConnector = data.Field<bool>("is_custom_connector");
        CustomConnectorFilePath = data.Field<string>("custom_connector_file_path");
        CustomConnectorId = data.Field<int?>("custom_connector_id");
        SSHConnectionDetailsJson = data.Field<string>("ssh_connection_details");
    }
}
