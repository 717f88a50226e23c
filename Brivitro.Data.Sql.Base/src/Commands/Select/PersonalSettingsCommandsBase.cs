/*
 * Reads the personal settings for one license and database pair and maps the rows to
 * PersonalSettingsObject instances, using the query plumbing inherited from CommandsBase under the
 * "Select.PersonalSettings" group.
 */
using Brivitro.Data.Base.Interfaces.Select.PersonalSettings;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.PersonalSettings;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select
{
    public class PersonalSettingsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>,
        IPersonalSettingsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Both ids are bound as named parameters, license_id and database_id, so the command must
        /// declare those names; the optional transaction lets the read join one already open.
        /// </summary>
        public List<PersonalSettingsObject> GetPersonalSettings(int licenseId, int databaseId,
            DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("license_id", licenseId)
                .AddParameter("database_id", databaseId)
                .ExecuteForObjects<PersonalSettingsObject>();
        }

        public PersonalSettingsCommandsBase(
            ConfigurationDataBase configurationData,
            string connectionString)
            : base(configurationData, "Select.PersonalSettings")
        {

        }
    }
}
