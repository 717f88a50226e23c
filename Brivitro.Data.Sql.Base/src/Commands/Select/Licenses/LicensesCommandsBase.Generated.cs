/*
 * Reads license data for a login. Each of the two public methods follows the same path. It asks
 * the inherited GetCommand for a command keyed by the method that is currently running, plus an
 * optional transaction. It binds the login as the "login" parameter. It then reads one scalar
 * value, an int for the id or a string for the key.
 */
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.Licenses;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Select.Licenses
{
    /// <summary>
    /// Contain methods for querying Licenses.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of DbConnection.</typeparam>
    public class LicensesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ILicensesCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Gives the base class the configuration and the "Select.Licenses" group name that the
        /// commands here are looked up under.
        /// </summary>
        public LicensesCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(
            configurationData, "Select.Licenses")
        {
        }

        public int GetLicenseId(string login, DbTransaction transaction = null)
        {
            // MethodBase.GetCurrentMethod identifies GetLicenseId itself, so renaming this method
            // changes which command GetCommand is asked for.
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("login", login);
            return command.ExecuteScalarManaged<int>();
        }

        public string GetLicenseKey(string login, DbTransaction transaction = null)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction);
            command
                .AddParameter("login", login);
            // The scalar is read as a string, unlike GetLicenseId, which reads the same login's
            // scalar as an int.
            return command.ExecuteScalarManaged<string>();
        }
    }
}
