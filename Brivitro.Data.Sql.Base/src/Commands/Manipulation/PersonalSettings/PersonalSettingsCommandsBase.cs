/*
 * Writes per-user connection settings records through prepared database commands: inserting,
 * updating, and deleting them by database id. Each public method asks the base class for a
 * command, passing the running method's reflection info and the caller's optional transaction. It
 * then binds values from a UserPersonalSettings object as named parameters in one fluent chain and
 * runs the command as a non-query. The four insert and update methods bind nearly the same list
 * and differ only in the "filter" and "created_by" parameters. Audit user names come from
 * LoginStrategy.GetUserName() at call time, and the class keeps no state of its own beyond its
 * base.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.PersonalSettings;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.PersonalSettings
{
    /// <summary>
    /// The type argument must be a DbConnection subclass with a public parameterless constructor,
    /// as the constraint requires; the class adds only command-building methods on top of
    /// CommandsBase.
    /// </summary>
    public class PersonalSettingsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IPersonalSettingsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Only the configuration and the fixed section name "Manipulation.PersonalSettings" are
        /// handed to the base constructor; every command this class fetches is resolved by the base
        /// under that name.
        /// </summary>
        public PersonalSettingsCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Manipulation.PersonalSettings")
        {
        }

        /// <summary>
        /// Binds 36 parameters: the 35 of the plain insert plus "filter", placed between
        /// "network_alias" and "multiple_schemas". "created_by" and "modified_by" each call
        /// LoginStrategy.GetUserName() separately, so both hold the name current at that moment.
        /// </summary>
        public void InsertUserPersonalSettingsWithFilter(UserPersonalSettings settings, DbTransaction transaction = null)
        {
            // The MethodBase of this very method goes to GetCommand, so renaming or moving the
            // method changes what GetCommand receives. Several parameter names differ from their
            // property names, such as KeyPath to "ssl_key_path", CAPath to "ssl_ca_path", SSLType
            // to "ssl_type" and Perspective to "perspective_name". Keep both sides in step when
            // editing. A null settings argument throws NullReferenceException at the first
            // property read, before anything runs.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("license_id", settings.LicenseId)
                .AddParameter("database_id", settings.DatabaseId)
                .AddParameter("database_name", settings.DatabaseName)
                .AddParameter("user", settings.User)
                .AddParameter("password", settings.Password)
                .AddParameter("windows_authentication", settings.WindowsAuthentication)
                .AddParameter("different_schema", settings.DifferentSchema)
                .AddParameter("connection_type", settings.ConnectionType)
                .AddParameter("host", settings.Host)
                .AddParameter("port", settings.Port)
                .AddParameter("service_name", settings.ServiceName)
                .AddParameter("oracle_sid", settings.OracleSid)
                .AddParameter("instance_identifier", settings.InstanceIdentifier)
                .AddParameter("network_alias", settings.NetworkAlias)
                .AddParameter("filter", settings.Filter)
                .AddParameter("multiple_schemas", settings.MultipleSchemas)
                .AddParameter("source_id", settings.SourceId)
                .AddParameter("ssl_key_path", settings.KeyPath)
                .AddParameter("ssl_cert_path", settings.CertPath)
                .AddParameter("ssl_ca_path", settings.CAPath)
                .AddParameter("ssl_cipher", settings.Cipher)
                .AddParameter("ssl_type", settings.SSLType)
                .AddParameter("connection_role", settings.ConnectionRole)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("perspective_name", settings.Perspective)
                .AddParameter("param1", settings.Param1)
                .AddParameter("param2", settings.Param2)
                .AddParameter("param3", settings.Param3)
                .AddParameter("param4", settings.Param4)
                .AddParameter("param5", settings.Param5)
                .AddParameter("param6", settings.Param6)
                .AddParameter("param7", settings.Param7)
                .AddParameter("param8", settings.Param8)
                .AddParameter("param9", settings.Param9)
                .AddParameter("param10", settings.Param10)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Same as the filtered insert but without "filter", giving 35 parameters: 25 named fields
        /// plus param1 through param10. Choose this variant when the settings carry no filter
        /// value.
        /// </summary>
        public void InsertUserPersonalSettings(UserPersonalSettings settings, DbTransaction transaction = null)
        {
            // The transaction, null by default, is passed to GetCommand unchanged, so a caller's
            // transaction covers this insert only when one is supplied.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("license_id", settings.LicenseId)
                .AddParameter("database_id", settings.DatabaseId)
                .AddParameter("database_name", settings.DatabaseName)
                .AddParameter("user", settings.User)
                .AddParameter("password", settings.Password)
                .AddParameter("windows_authentication", settings.WindowsAuthentication)
                .AddParameter("different_schema", settings.DifferentSchema)
                .AddParameter("connection_type", settings.ConnectionType)
                .AddParameter("host", settings.Host)
                .AddParameter("port", settings.Port)
                .AddParameter("service_name", settings.ServiceName)
                .AddParameter("oracle_sid", settings.OracleSid)
                .AddParameter("instance_identifier", settings.InstanceIdentifier)
                .AddParameter("network_alias", settings.NetworkAlias)
                .AddParameter("multiple_schemas", settings.MultipleSchemas)
                .AddParameter("source_id", settings.SourceId)
                .AddParameter("ssl_key_path", settings.KeyPath)
                .AddParameter("ssl_cert_path", settings.CertPath)
                .AddParameter("ssl_ca_path", settings.CAPath)
                .AddParameter("ssl_cipher", settings.Cipher)
                .AddParameter("ssl_type", settings.SSLType)
                .AddParameter("connection_role", settings.ConnectionRole)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("perspective_name", settings.Perspective)
                .AddParameter("param1", settings.Param1)
                .AddParameter("param2", settings.Param2)
                .AddParameter("param3", settings.Param3)
                .AddParameter("param4", settings.Param4)
                .AddParameter("param5", settings.Param5)
                .AddParameter("param6", settings.Param6)
                .AddParameter("param7", settings.Param7)
                .AddParameter("param8", settings.Param8)
                .AddParameter("param9", settings.Param9)
                .AddParameter("param10", settings.Param10)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Update counterpart of the filtered insert: it binds "filter" but leaves out
        /// "created_by", so 35 parameters in all. Only "modified_by" is refreshed from
        /// LoginStrategy.GetUserName(). No key is bound apart from the settings' own fields such as
        /// "license_id" and "database_id", so the record to update is picked by the command from
        /// those values.
        /// </summary>
        public void UpdateUserPersonalSettingsWithFilter(UserPersonalSettings settings, DbTransaction transaction = null)
        {
            // Each property value is read from settings when this chain runs; later changes to the
            // object do not affect a command already executed.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("license_id", settings.LicenseId)
                .AddParameter("database_id", settings.DatabaseId)
                .AddParameter("database_name", settings.DatabaseName)
                .AddParameter("user", settings.User)
                .AddParameter("password", settings.Password)
                .AddParameter("windows_authentication", settings.WindowsAuthentication)
                .AddParameter("different_schema", settings.DifferentSchema)
                .AddParameter("connection_type", settings.ConnectionType)
                .AddParameter("host", settings.Host)
                .AddParameter("port", settings.Port)
                .AddParameter("service_name", settings.ServiceName)
                .AddParameter("oracle_sid", settings.OracleSid)
                .AddParameter("instance_identifier", settings.InstanceIdentifier)
                .AddParameter("network_alias", settings.NetworkAlias)
                .AddParameter("filter", settings.Filter)
                .AddParameter("multiple_schemas", settings.MultipleSchemas)
                .AddParameter("source_id", settings.SourceId)
                .AddParameter("ssl_key_path", settings.KeyPath)
                .AddParameter("ssl_cert_path", settings.CertPath)
                .AddParameter("ssl_ca_path", settings.CAPath)
                .AddParameter("ssl_cipher", settings.Cipher)
                .AddParameter("ssl_type", settings.SSLType)
                .AddParameter("connection_role", settings.ConnectionRole)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("perspective_name", settings.Perspective)
                .AddParameter("param1", settings.Param1)
                .AddParameter("param2", settings.Param2)
                .AddParameter("param3", settings.Param3)
                .AddParameter("param4", settings.Param4)
                .AddParameter("param5", settings.Param5)
                .AddParameter("param6", settings.Param6)
                .AddParameter("param7", settings.Param7)
                .AddParameter("param8", settings.Param8)
                .AddParameter("param9", settings.Param9)
                .AddParameter("param10", settings.Param10)
                .ExecuteNonQueryManaged();
        }
        /// <summary>
        /// Plain update, with no "filter" and no "created_by": 34 parameters, which is 24 named
        /// fields plus param1 through param10. "modified_by" is the only audit value it sets.
        /// </summary>
        public void UpdateUserPersonalSettings(UserPersonalSettings settings, DbTransaction transaction = null)
        {
            // Like the other methods, it gives GetCommand its own MethodBase, so this update and
            // the filtered update fetch commands for different methods even though their parameter
            // lists overlap.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("license_id", settings.LicenseId)
                .AddParameter("database_id", settings.DatabaseId)
                .AddParameter("database_name", settings.DatabaseName)
                .AddParameter("user", settings.User)
                .AddParameter("password", settings.Password)
                .AddParameter("windows_authentication", settings.WindowsAuthentication)
                .AddParameter("different_schema", settings.DifferentSchema)
                .AddParameter("connection_type", settings.ConnectionType)
                .AddParameter("host", settings.Host)
                .AddParameter("port", settings.Port)
                .AddParameter("service_name", settings.ServiceName)
                .AddParameter("oracle_sid", settings.OracleSid)
                .AddParameter("instance_identifier", settings.InstanceIdentifier)
                .AddParameter("network_alias", settings.NetworkAlias)
                .AddParameter("multiple_schemas", settings.MultipleSchemas)
                .AddParameter("source_id", settings.SourceId)
                .AddParameter("ssl_key_path", settings.KeyPath)
                .AddParameter("ssl_cert_path", settings.CertPath)
                .AddParameter("ssl_ca_path", settings.CAPath)
                .AddParameter("ssl_cipher", settings.Cipher)
                .AddParameter("ssl_type", settings.SSLType)
                .AddParameter("connection_role", settings.ConnectionRole)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("perspective_name", settings.Perspective)
                .AddParameter("param1", settings.Param1)
                .AddParameter("param2", settings.Param2)
                .AddParameter("param3", settings.Param3)
                .AddParameter("param4", settings.Param4)
                .AddParameter("param5", settings.Param5)
                .AddParameter("param6", settings.Param6)
                .AddParameter("param7", settings.Param7)
                .AddParameter("param8", settings.Param8)
                .AddParameter("param9", settings.Param9)
                .AddParameter("param10", settings.Param10)
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Takes one integer and binds it under the name "database_id", the same name the insert
        /// and update methods fill from settings.DatabaseId. Any integer is passed through
        /// unchecked, including zero or negative values.
        /// </summary>
        public void DeletePersonalSettings(int documentationId, DbTransaction transaction = null)
        {
            // A single-parameter chain: the command must not expect any of the settings fields,
            // because only "database_id" is bound here.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", documentationId)
                .ExecuteNonQueryManaged();
        }
    }
}
