/*
 * Holds the data steps of the version 10.0 upgrade. It records version 10.0.0 when the upgrade
 * starts, marks that version stable at the end, and inserts the configuration entries. Commands
 * come from GetCommand under the "Upgrade.V10_0.Manipulation" name passed to the base.
 */
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Upgrade.V10_0.Manipulation;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Upgrade.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.Base.Commands.Upgrade.V10_0.Manipulation
{
    public class UpdateCommandsBase<ConnectionType>: CommonCommands<ConnectionType>, IUpdateCommands
        where ConnectionType : DbConnection, new()
    {
        public UpdateCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Upgrade.V10_0.Manipulation")
        {
        }

        public void AddVersionWithReleaseRow(DbTransaction transaction)
        {
            // Version 10.0.0 is fixed here; SetVersionWithReleaseAsStable uses the same three
            // numbers.
            AddVersionWithReleaseRowWithChecking(10, 0, 0, transaction);
        }

        public void SetVersionWithReleaseAsStable(DbTransaction transaction)
        {
            SetVersionWithReleaseAsStableWithChecking(10, 0, 0, transaction);
        }

        public void InsertConfigurationValues(DbTransaction transaction = null)
        {
            InsertConfigurationValue(transaction, "DATA_PROFILING", "NO_SAVE");
        }

        /// <summary>
        /// The command is looked up from this private helper's own method, so every key and value
        /// pair runs the same parameterised statement. Each call sets creation_date to the current
        /// UTC time.
        /// </summary>
        private void InsertConfigurationValue(DbTransaction transaction, string key, string value)
        {
            var command = GetCommand(MethodBase.GetCurrentMethod(), transaction, false);
            command
                .AddParameter("key", key)
                .AddParameter("value", value)
                .AddParameter("creation_date", DateTime.UtcNow)
                .ExecuteNonQuery();
        }
    }
}
