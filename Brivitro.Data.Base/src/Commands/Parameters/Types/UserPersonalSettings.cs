/*
 * A plain data holder with no logic: one user's saved connection to a source database, keyed by
 * LicenseId and DatabaseId, with credentials, host details, SSL file paths and ten untyped extra
 * parameters.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types;

/// <summary>
/// A user's saved connection to a source database (the import's personal settings).
/// </summary>
public class UserPersonalSettings
{
    public int LicenseId { get; set; }
    public int DatabaseId { get; set; }
    public string DatabaseName { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
    /// <summary>
    /// These bool? settings, here and below, can be null, which stays distinct from false, so a
    /// choice that was never set is not read as off.
    /// </summary>
    public bool? WindowsAuthentication { get; set; }
    public bool? DifferentSchema { get; set; }
    public string ConnectionType { get; set; }
    public string ConnectionRole { get; set; }
    public string Host { get; set; }
    /// <summary>
    /// Port is nullable too; null means no port was stored.
    /// </summary>
    public int? Port { get; set; }
    public string ServiceName { get; set; }
    public string OracleSid { get; set; }
    public string InstanceIdentifier { get; set; }
    public string NetworkAlias { get; set; }
    public string Filter { get; set; }
    public bool? MultipleSchemas { get; set; }
    public int? SourceId { get; set; }
    public string KeyPath { get; set; }
    public string CertPath { get; set; }
    public string CAPath { get; set; }
    public string Cipher { get; set; }
    public string SSLType { get; set; }
    public string Perspective { get; set; }
    /// <summary>
    /// Param1 to Param10 are plain strings, and this class gives them no fixed meaning.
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
}
