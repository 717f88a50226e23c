/*
 * Reads repository information: version lists, documentation entries, per-repository details, the
 * names of all repositories, and two server flags. Each method builds a command from the
 * "Select.Repository" group and the current method, then maps rows to objects, reads one column as
 * values, or reads a scalar.
 */
using Brivitro.Data.Base.Interfaces.Select.Repository;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Repository;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.Repository
{
    public class RepositoryCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IRepositoryCommands
        where ConnectionType : DbConnection, new()
    {
        public List<RepositoryDetailsObject> GetAllVersions(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                 .ExecuteForObjects<RepositoryDetailsObject>();
        }

        /// <summary>
        /// The repository name goes through AddCustomParameter here, while GetRepositoryData and
        /// CheckRepository bind it with AddParameter.
        /// </summary>
        public List<RepositoryDocumentationObject> GetRepositoryDocumentations(string repository,
            DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("repository", repository)
                .ExecuteForObjects<RepositoryDocumentationObject>();
        }

        /// <summary>
        /// Passes an extra true to GetCommand, the only method in this class to do so, and expects
        /// a single mapped object rather than a list.
        /// </summary>
        public RepositoryData GetRepositoryData(string repository, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction, true)
                .AddParameter("repository", repository)
                .ExecuteForObject<RepositoryData>();
        }

        /// <summary>
        /// Collects the name column of every row as strings.
        /// </summary>
        public List<string> GetRepositories(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForValues<string>("name");
        }

        public List<RepositoryObject> CheckRepository(string repository, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("repository", repository)
                .ExecuteForObjects<RepositoryObject>();
        }

        /// <summary>
        /// A null result from ExecuteScalarManaged reads as false.
        /// </summary>
        public bool GetIsWebPortalConnected(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteScalarManaged<bool?>()
                ?? false;
        }

        /// <summary>
        /// Reads the boolean from the is_server_on_azure column instead of taking a first-column
        /// scalar.
        /// </summary>
        public bool IsServerOnAzure(DbTransaction transaction = null)
            => GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteForBoolean("is_server_on_azure");

        public RepositoryCommandsBase(
            ConfigurationDataBase configurationData,
            string connectionString)
            : base(configurationData, "Select.Repository")
        {

        }
    }
}
