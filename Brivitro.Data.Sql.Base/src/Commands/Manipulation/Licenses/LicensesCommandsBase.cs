/*
 * Updates host-related license data for a login through parameterized commands built by the shared
 * command base. Each method adds named parameters, runs the command as a non-query and returns its
 * integer result, optionally inside the caller's transaction.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Licenses;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Licenses
{
    public class LicensesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ILicensesCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Passes the configuration and the fixed section name Manipulation.Licenses to the base.
        /// </summary>
        public LicensesCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, @"Manipulation.Licenses")
        {
        }

        public int UpdateHost(string login, bool setHost, string host, DbTransaction transaction = null)
        {
            {
                // GetCurrentMethod hands GetCommand this method's own metadata, so renaming the
                // method changes what is passed.
                return GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("login", login).AddParameter("set_host", setHost).
                    AddParameter("host", host).ExecuteNonQueryManaged();
            }
        }

        public int UpdateHostDate(string login, bool setHost, DateTime? date, DbTransaction transaction = null)
        {
            {
                // Same chain as UpdateHost, but the nullable date goes in as date_value in place
                // of host.
                return GetCommand(MethodBase.GetCurrentMethod(), transaction).AddParameter("login", login).AddParameter("set_host", setHost).
                    AddParameter("date_value", date).ExecuteNonQueryManaged();
            }
        }
    }
}
