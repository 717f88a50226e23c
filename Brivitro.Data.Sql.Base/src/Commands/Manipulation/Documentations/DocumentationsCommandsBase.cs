/*
 * Builds and runs the write commands for documentation records (connection settings, descriptions,
 * custom fields) against the configured store. Each public method fetches the command kept for it
 * by handing its own MethodBase to GetCommand, attaches values with AddParameter or
 * AddCustomParameter, and executes the command. Insert methods run their work inside
 * RunTransactionally and then call GetIdentity on the same internalTransaction, so the int? they
 * return comes from that same unit of work. Update, delete and copy methods mostly run straight on
 * the caller's transaction. Every write stamps modified_by, and inserts also stamp created_by,
 * from LoginStrategy.GetUserName().
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Documentations;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Tools;
using System.Collections.Generic;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.ExtendedProperties;
using System.Linq;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Documentations
{
    /// <summary>
    /// Generic over the provider's DbConnection type, which must have a parameterless constructor;
    /// the type argument goes to CommandsBase unchanged, and none of the methods below use it
    /// directly.
    /// </summary>
    public class DocumentationsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDocumentationsCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Passes the configuration and the fixed key "Manipulation.Documentations" to the base
        /// constructor; the connectionString argument is not used in this body.
        /// </summary>
        public DocumentationsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Documentations")
        {
        }

        /// <summary>
        /// Inserts a full documentation row, including connection and SSL settings and ten generic
        /// param slots, and returns the id from GetIdentity. Nullable arguments such as port,
        /// differentSchema and multipleSchemas are bound as they are, including when they are null.
        /// useSuffix is passed through to GetCommand, and transaction is handed to
        /// RunTransactionally rather than used directly.
        /// </summary>
        public virtual int? InsertDocumentation(string name, string title, string connectionType, string host, string user, string password, string type,
            int? port, string serviceName, string oracleSid, string instanceIdentifier, string description, string descriptionPlain,
            bool windowsAuthentication, bool? differentSchema, bool? multipleSchemas, string filter, string dbmsVersion, DbTransaction transaction = null,
            string authenticationDatabase = null, string replicaSet = null, string multiHost = null, string sslType = null, string sslKeyPath = null,
            string sslCertPath = null, string sslCaPath = null, string connectionRole = null, string perspective = null, string param1 = null, string param2 = null, string param3 = null,
            string param4 = null, string param5 = null, string param6 = null, string param7= null, string param8 = null, string param9 = null, 
            string param10 = null, bool useSuffix = false)
        {
            // The method is captured here, outside the lambda, because inside the lambda
            // GetCurrentMethod would return the lambda's own method and GetCommand would look up
            // the wrong command.
            var method = MethodBase.GetCurrentMethod();
            // The lambda receives internalTransaction, and both the insert and the identity read
            // use it, so they run in one transaction; the lambda's return value becomes this
            // method's result.
            return RunTransactionally(internalTransaction =>
                {
                    (GetCommand(method, internalTransaction, useSuffix)
                       .AddParameter("name", name)
                       .AddParameter("title", title)
                       .AddParameter("connection_type", connectionType)
                       .AddParameter("host", host)
                       .AddParameter("user_value", user)
                       .AddParameter("password", password)
                       .AddParameter("type", type)
                       .AddParameter("port", port)
                       .AddParameter("service_name", serviceName)
                       .AddParameter("oracle_sid", oracleSid)
                       .AddParameter("instance_identifier", instanceIdentifier)
                       .AddParameter("description", description)
                       .AddParameter("description_plain", descriptionPlain)
                       .AddParameter("windows_authentication", windowsAuthentication)
                       .AddParameter("different_schema", differentSchema)
                       .AddParameter("multiple_schemas", multipleSchemas)
                       .AddParameter("filter", filter)
                       .AddParameter("dbms_version", dbmsVersion)
                       .AddParameter("authentication_database", authenticationDatabase)
                       .AddParameter("replica_set", replicaSet)
                       .AddParameter("multihost", multiHost)
                       .AddParameter("ssl_type", sslType)
                       .AddParameter("ssl_key_path", sslKeyPath)
                       .AddParameter("ssl_cert_path", sslCertPath)
                       .AddParameter("ssl_ca_path", sslCaPath)
                       .AddParameter("connection_role", connectionRole)
                       .AddParameter("perspective_name", perspective)
                       .AddParameter("created_by", LoginStrategy.GetUserName())
                       .AddParameter("modified_by", LoginStrategy.GetUserName())
                       .AddParameter("param1", param1)
                       .AddParameter("param2", param2)
                       .AddParameter("param3", param3)
                       .AddParameter("param4", param4)
                       .AddParameter("param5", param5)
                       .AddParameter("param6", param6)
                       .AddParameter("param7", param7)
                       .AddParameter("param8", param8)
                       .AddParameter("param9", param9)
                       .AddParameter("param10", param10))
                       .ExecuteNonQueryManaged();

                    // GetIdentity must run after ExecuteNonQueryManaged and on the same
                    // internalTransaction so it follows this insert; reordering or passing a
                    // different transaction would separate the two.
                    return GetIdentity(internalTransaction);
                },
                transaction);
        }

        /// <summary>
        /// Inserts a documentation row through the command kept for this CE method. It takes
        /// keyPath, certPath, caPath and cipher as positional arguments, and the cipher is bound as
        /// ssl_cipher. Unlike InsertDocumentation, it has no useSuffix parameter and always passes
        /// false to GetCommand.
        /// </summary>
        public int? InsertDocumentationCE(string name, string title, string connectionType, string host, string user, string password, string type,
            int? port, string serviceName, string oracleSid, string instanceIdentifier, string description, string descriptionPlain,
            bool windowsAuthentication, bool? differentSchema, bool? multipleSchemas, string filter, string dbmsVersion, string keyPath,
            string certPath, string caPath, string cipher, DbTransaction transaction = null, string authenticationDatabase = null, string replicaSet = null, 
           string multiHost = null, string sslType = null, string connectionRole = null, string perspective = null, string param1 = null, 
           string param2 = null, string param3 = null, string param4 = null, string param5 = null, string param6 = null, string param7 = null, 
           string param8 = null, string param9 = null, string param10 = null)
        {
            // As in InsertDocumentation, this is captured before the lambda so that the command
            // lookup is keyed on this method and not on the lambda.
            var method = MethodBase.GetCurrentMethod();

            // Same sequence as the other inserts: run the insert, then read the identity on the
            // same internalTransaction, with the caller's transaction passed alongside the lambda.
            return RunTransactionally(internalTransaction =>
            {
                (GetCommand(method, internalTransaction, false)
                  .AddParameter("name", name)
                  .AddParameter("title", title)
                  .AddParameter("connection_type", connectionType)
                  .AddParameter("host", host)
                  .AddParameter("user_value", user)
                  .AddParameter("password", password)
                  .AddParameter("type", type)
                  .AddParameter("port", port)
                  .AddParameter("service_name", serviceName)
                  .AddParameter("oracle_sid", oracleSid)
                  .AddParameter("instance_identifier", instanceIdentifier)
                  .AddParameter("description", description)
                  .AddParameter("description_plain", descriptionPlain)
                  .AddParameter("windows_authentication", windowsAuthentication)
                  .AddParameter("different_schema", differentSchema)
                  .AddParameter("multiple_schemas", multipleSchemas)
                  .AddParameter("filter", filter)
                  .AddParameter("dbms_version", dbmsVersion)
                  .AddParameter("ssl_key_path", keyPath)
                  .AddParameter("ssl_cert_path", certPath)
                  .AddParameter("ssl_ca_path", caPath)
                  .AddParameter("ssl_cipher", cipher)
                  .AddParameter("authentication_database", authenticationDatabase)
                  .AddParameter("replica_set", replicaSet)
                  .AddParameter("multihost", multiHost)
                  .AddParameter("ssl_type", sslType)
                  .AddParameter("connection_role", connectionRole)
                  .AddParameter("perspective_name", perspective)
                  .AddParameter("created_by", LoginStrategy.GetUserName())
                  .AddParameter("modified_by", LoginStrategy.GetUserName())
                  .AddParameter("param1", param1)
                  .AddParameter("param2", param2)
                  .AddParameter("param3", param3)
                  .AddParameter("param4", param4)
                  .AddParameter("param5", param5)
                  .AddParameter("param6", param6)
                  .AddParameter("param7", param7)
                  .AddParameter("param8", param8)
                  .AddParameter("param9", param9)
                  .AddParameter("param10", param10))
                  .ExecuteNonQueryManaged();

                // The returned int? is whatever GetIdentity yields for this transaction; callers
                // use it as the id of the new documentation.
                return GetIdentity(internalTransaction);
            },
                transaction);
        }

        /// <summary>
        /// Updates only the descriptive and identifying fields of an existing documentation; no
        /// connection or credential values are bound. It runs directly on the given transaction,
        /// with no RunTransactionally wrapper. database_id is bound as databaseId.ToString(), a
        /// string, where UpdateDocumentation binds the int? itself. Both created_by and modified_by
        /// are set to the current user name.
        /// </summary>
        public void UpdateManualDocumentationBaseInfo(int? databaseId, string name, string title, string host, string type,
            string description, string descriptionPlain, string dbmsVersion, string serviceName, string oracleSid,
            string instanceIdentifier, DbTransaction transaction = null, string perspective = null,
            string param1 = null, string param2 = null, string param3 = null, string param4 = null, string param5 = null,
            string param6 = null, string param7= null, string param8 = null, string param9 = null, string param10 = null)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId.ToString())
                .AddParameter("name", name)
                .AddParameter("title", title)
                .AddParameter("host", host)
                .AddParameter("type", type)
                .AddParameter("description", description)
                .AddParameter("description_plain", descriptionPlain)
                .AddParameter("dbms_version", dbmsVersion)
                .AddParameter("service_name", serviceName)
                .AddParameter("oracle_sid", oracleSid)
                .AddParameter("instance_identifier", instanceIdentifier)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("perspective_name", perspective)
                .AddParameter("param1", param1)
                .AddParameter("param2", param2)
                .AddParameter("param3", param3)
                .AddParameter("param4", param4)
                .AddParameter("param5", param5)
                .AddParameter("param6", param6)
                .AddParameter("param7", param7)
                .AddParameter("param8", param8)
                .AddParameter("param9", param9)
                .AddParameter("param10", param10))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Inserts a documentation row that has descriptive fields and schema flags only, with no
        /// connection, credential or SSL values, and returns the GetIdentity result. This method is
        /// virtual, and useSuffix is forwarded to GetCommand like in InsertDocumentation.
        /// </summary>
        public virtual int? InsertDocumentationBaseInformation(string name, string title, string host, string type,
            string description, string descriptionPlain, string dbmsVersion, string serviceName, string oracleSid, 
            string instanceIdentifier, bool? differentSchema, bool? multipleSchemas, DbTransaction transaction = null, 
            string perspective = null, string param1 = null, string param2 = null, string param3 = null, string param4 = null,
            string param5 = null, string param6 = null, string param7= null, string param8 = null, string param9 = null, 
            string param10 = null, bool useSuffix = false)
        {
            // Captured outside the lambda so that GetCommand resolves this method's command and
            // not the lambda's.
            var method = MethodBase.GetCurrentMethod();
            // The insert and the identity read share internalTransaction; transaction is passed as
            // the second argument to RunTransactionally.
            return RunTransactionally(internalTransaction =>
            {
                (GetCommand(method, internalTransaction, useSuffix)
                    .AddParameter("name", name)
                    .AddParameter("title", title)
                    .AddParameter("host", host)
                    .AddParameter("type", type)
                    .AddParameter("description", description)
                    .AddParameter("description_plain", descriptionPlain)
                    .AddParameter("dbms_version", dbmsVersion)
                    .AddParameter("service_name", serviceName)
                    .AddParameter("oracle_sid", oracleSid)
                    .AddParameter("instance_identifier", instanceIdentifier)
                    .AddParameter("different_schema", differentSchema)
                    .AddParameter("multiple_schemas", multipleSchemas)
                    .AddParameter("perspective_name", perspective)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("param1", param1)
                    .AddParameter("param2", param2)
                    .AddParameter("param3", param3)
                    .AddParameter("param4", param4)
                    .AddParameter("param5", param5)
                    .AddParameter("param6", param6)
                    .AddParameter("param7", param7)
                    .AddParameter("param8", param8)
                    .AddParameter("param9", param9)
                    .AddParameter("param10", param10))
                    .ExecuteNonQueryManaged();

                // Must follow ExecuteNonQueryManaged on the same transaction so that the value
                // read belongs to the row inserted above.
                return GetIdentity(internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Copies one documentation into another. Ids, repository names and the two sync switches
        /// go in through AddCustomParameter as strings, for example sourceId 5 becomes "5". Audit
        /// names, client version, user id and the history switch are bound with AddParameter. Note
        /// that synchUserObjects maps to USER_OBJECTS and synchDescriptions to DESCRIPTIONS, which
        /// is the reverse of their order in the signature.
        /// </summary>
        public void CopyDocumentation(int sourceId, int destinationId, string sourceRepository,
            string destintationRepository, int synchDescriptions, int synchUserObjects, int? userId, string clientVersion, int savingHistoryIsEnabled, DbTransaction transaction = null)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("SOURCE_ID", sourceId.ToString())
                .AddCustomParameter("DESTINATION_ID", destinationId.ToString())
                .AddCustomParameter("SOURCE_REPOSITORY", sourceRepository)
                .AddCustomParameter("DESTINATION_REPOSITORY", destintationRepository)
                .AddCustomParameter("USER_OBJECTS", synchUserObjects.ToString())
                .AddCustomParameter("DESCRIPTIONS", synchDescriptions.ToString())
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("client_version", clientVersion)
                .AddParameter("user_id", userId)
                .AddParameter("saving_history_is_enabled", (int?)savingHistoryIsEnabled))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Rewrites every field of an existing documentation, identified by database_id, as a
        /// single command on the caller's transaction. Only modified_by is stamped, so the stored
        /// created_by value is not passed. useSuffix is forwarded to GetCommand as in
        /// InsertDocumentation.
        /// </summary>
        public virtual void UpdateDocumentation(int? databaseId, string name, string title, string connectionType, string host,
            string user, string password, string type, int? port, string serviceName, string oracleSid,
            string instanceIdentifier, string description, string descriptionPlain, bool windowsAuthentication,
            bool? differentSchema, bool? multipleSchemas, string filter, string dbmsVersion, DbTransaction transaction = null,
            string authenticationDatabase = null, string replicaSet = null, string multiHost = null, string sslType = null, 
            string sslKeyPath = null, string sslCertPath = null, string sslCaPath = null, string connectionRole = null, string perspective = null,
            string param1 = null, string param2 = null, string param3 = null, string param4 = null, string param5 = null, string param6 = null,
            string param7= null, string param8 = null, string param9 = null, string param10 = null, bool useSuffix = false)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction, useSuffix)
                .AddParameter("database_id", databaseId)
                .AddParameter("name", name)
                .AddParameter("title", title)
                .AddParameter("connection_type", connectionType)
                .AddParameter("host", host)
                .AddParameter("user_value", user)
                .AddParameter("password", password)
                .AddParameter("type", type)
                .AddParameter("port", port)
                .AddParameter("service_name", serviceName)
                 .AddParameter("oracle_sid", oracleSid)
                .AddParameter("instance_identifier", instanceIdentifier)
                .AddParameter("description", description)
                .AddParameter("description_plain", descriptionPlain)
                .AddParameter("windows_authentication", windowsAuthentication)
                .AddParameter("different_schema", differentSchema)
                .AddParameter("multiple_schemas", multipleSchemas)
                .AddParameter("filter", filter)
                .AddParameter("dbms_version", dbmsVersion)
                .AddParameter("authentication_database", authenticationDatabase)
                .AddParameter("replica_set", replicaSet)
                .AddParameter("multihost", multiHost)
                .AddParameter("ssl_type", sslType)
                .AddParameter("ssl_key_path", sslKeyPath)
                .AddParameter("ssl_cert_path", sslCertPath)
                .AddParameter("ssl_ca_path", sslCaPath)
                .AddParameter("connection_role", connectionRole)
                .AddParameter("perspective_name", perspective)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("param1", param1)
                .AddParameter("param2", param2)
                .AddParameter("param3", param3)
                .AddParameter("param4", param4)
                .AddParameter("param5", param5)
                .AddParameter("param6", param6)
                .AddParameter("param7", param7)
                .AddParameter("param8", param8)
                .AddParameter("param9", param9)
                .AddParameter("param10", param10))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Full update through the command kept for this CE method, always with useSuffix false.
        /// The SSL paths come as keyPath, certPath and caPath, and the cipher is bound under the
        /// name cipher, not the ssl_cipher name used by InsertDocumentationCE. Like
        /// UpdateDocumentation, it stamps modified_by only and runs directly on the given
        /// transaction.
        /// </summary>
        public virtual void UpdateDocumentationCE(int? databaseId,
            string name,
            string title,
            string connectionType,
            string host,
            string user,
            string password,
            string type,
            int? port,
            string serviceName,
            string oracleSid,
            string instanceIdentifier,
            string description,
            string descriptionPlain,
            bool windowsAuthentication,
            bool? differentSchema,
            bool? multipleSchemas,
            string filter,
            string dbmsVersion,
            string keyPath,
            string certPath,
            string caPath,
            string cipher,
            DbTransaction transaction = null,
            string authenticationDatabase = null, string replicaSet = null,
            string multiHost = null, string sslType = null, string connectionRole = null,
            string perspective = null,
            string param1 = null, string param2 = null, string param3 = null, string param4 = null, string param5 = null,
            string param6 = null, string param7= null, string param8 = null, string param9 = null, string param10 = null)
        {

            (GetCommand(MethodBase.GetCurrentMethod(), transaction, false)
                .AddParameter("database_id", databaseId)
                .AddParameter("name", name)
                .AddParameter("title", title)
                .AddParameter("connection_type", connectionType)
                .AddParameter("host", host)
                .AddParameter("user_value", user)
                .AddParameter("password", password)
                .AddParameter("type", type)
                .AddParameter("port", port)
                .AddParameter("service_name", serviceName)
                .AddParameter("oracle_sid", oracleSid)
                .AddParameter("instance_identifier", instanceIdentifier)
                .AddParameter("description", description)
                .AddParameter("description_plain", descriptionPlain)
                .AddParameter("windows_authentication", windowsAuthentication)
                .AddParameter("different_schema", differentSchema)
                .AddParameter("multiple_schemas", multipleSchemas)
                .AddParameter("filter", filter)
                .AddParameter("dbms_version", dbmsVersion)
                .AddParameter("ssl_key_path", keyPath)
                .AddParameter("ssl_cert_path", certPath)
                .AddParameter("ssl_ca_path", caPath)
                .AddParameter("cipher", cipher)
                .AddParameter("authentication_database", authenticationDatabase)
                .AddParameter("replica_set", replicaSet)
                .AddParameter("multihost", multiHost)
                .AddParameter("ssl_type", sslType)
                .AddParameter("connection_role", connectionRole)
                .AddParameter("perspective_name", perspective)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("param1", param1)
                .AddParameter("param2", param2)
                .AddParameter("param3", param3)
                .AddParameter("param4", param4)
                .AddParameter("param5", param5)
                .AddParameter("param6", param6)
                .AddParameter("param7", param7)
                .AddParameter("param8", param8)
                .AddParameter("param9", param9)
                .AddParameter("param10", param10))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Creates a minimal documentation holding only a title and the audit names, and returns
        /// its id from GetIdentity.
        /// </summary>
        public int? InsertManualDatabase(string title, DbTransaction transaction = null)
        {
            var method = MethodBase.GetCurrentMethod();

            // The method variable above is captured before this call for the same reason as in the
            // other inserts; the insert and the identity read share internalTransaction.
            return RunTransactionally(internalTransaction =>
                {
                    (GetCommand(method, internalTransaction)
                        .AddParameter("title", title)
                        .AddParameter("created_by", LoginStrategy.GetUserName())
                        .AddParameter("modified_by", LoginStrategy.GetUserName()))
                        .ExecuteNonQueryManaged();

                    // Runs after the insert on the same transaction, so the value returned is tied
                    // to the row just written.
                    return GetIdentity(internalTransaction);
                },
                transaction);
        }

        /// <summary>
        /// Binds only database_id, as a string, and modified_by; no name value is passed, so the
        /// command itself decides what the name becomes.
        /// </summary>
        public void UpdateManualDatabaseName(int? databaseId, DbTransaction transaction = null)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId.ToString())
                .AddParameter("modified_by", LoginStrategy.GetUserName()))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Updates the core fields of a Database item, then writes its custom-field values, with
        /// both steps in one RunTransactionally call. The lambda returns nothing, so this method
        /// returns nothing.
        /// </summary>
        public virtual void UpdateDocumentationWithCustomFields(Brivitro.Data.Base.Commands.Parameters.Types.Database item,
            DbTransaction transaction = null, bool useSuffix = false)
        {
            // Captured before the lambda so that GetCommand keys on this method.
            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                // The command is held in a variable instead of being chained, because
                // SetCustomFieldsForUpdate must add to it before it is executed.
                var firstCommand = GetCommand(method, internalTransaction, useSuffix);
                firstCommand
                    .AddParameter("database_id", item.Id)
                    .AddParameter("name", item.Name)
                    .AddParameter("title", item.Title)
                    .AddParameter("description", item.Description)
                    .AddParameter("description_plain", item.DescriptionPlain)
                    .AddParameter("modified_by", LoginStrategy.GetUserName());
                // Adds the item's custom-field parameters to the same command, with true as the
                // third argument; this must happen before the command executes.
                SetCustomFieldsForUpdate(firstCommand, item, true);
                // The base row update runs first; the per-field values are written afterwards.
                firstCommand.ExecuteNonQueryManaged();
                // Writes all of item.CustomFields for item.Id and item.ObjectType on
                // internalTransaction, so this write shares the transaction with the update above.
                UpdateAllCustomFieldValues(item.Id, item.ObjectType, item.CustomFields, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Changes only the title of the given documentation and stamps modified_by; databaseId is
        /// bound as an int?.
        /// </summary>
        public void UpdateDocumentationTitle(int? databaseId, string title, DbTransaction transaction = null)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("title", title)
                .AddParameter("modified_by", LoginStrategy.GetUserName()))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Changes only the type value of the given documentation, with the same shape as
        /// UpdateDocumentationTitle.
        /// </summary>
        public void UpdateDocumentationType(int? databaseId, string type, DbTransaction transaction = null)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("type", type)
                .AddParameter("modified_by", LoginStrategy.GetUserName()))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Changes only the filter value of the given documentation, with the same shape as
        /// UpdateDocumentationTitle.
        /// </summary>
        public void UpdateDocumentationFilter(int? databaseId, string filter, DbTransaction transaction = null)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("filter", filter)
                .AddParameter("modified_by", LoginStrategy.GetUserName()))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Runs the delete command for this method with the id bound as database_id; it needs no
        /// user name.
        /// </summary>
        public void DeleteDocumentation(int documentationId, DbTransaction transaction = null)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", documentationId))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Deletes through a multi-part script: the command text kept for this method is cut into
        /// pieces, and each piece runs as its own command.
        /// </summary>
        public void DeleteDocumentationCE(int documentationId, DbTransaction transaction = null)
        {
            // This command is never executed; only its CommandText is read, as the source of the
            // pieces.
            var commands = GetCommand(MethodBase.GetCurrentMethod(), transaction);

            // The text is split on each occurrence of "GO", and the pieces run in order. For
            // example, "A GO B" gives "A " and " B", so two commands run, each created on the same
            // transaction with database_id bound to each one.
            foreach (string command in commands.CommandText.Split(new string[] { "GO" }, StringSplitOptions.None))
            {
                (CreateCommand(command, transaction)
                  .AddParameter("database_id", documentationId))
                  .ExecuteNonQueryManaged();
            }
        }

        /// <summary>
        /// Runs the extended-properties command for the given modules and types and returns the
        /// DbDescriptionObject rows it yields.
        /// </summary>
        public List<DbDescriptionObject> UpdateExtendedPropertiesCommand(int databaseId, List<int> modulesIds, string types,
           DbTransaction transaction = null)
        {
            // modulesIds is joined with commas, so [3, 7, 12] becomes "3,7,12"; a null list throws
            // from Select before any command runs. MODULES and TYPES go through
            // AddCustomParameter, while database_id and modified_by are bound with AddParameter.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("MODULES", String.Join(",", modulesIds.Select(x => x.ToString())))
                .AddCustomParameter("TYPES", types)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteForObjects<DbDescriptionObject>();
        }

        /// <summary>
        /// Same flow as UpdateExtendedPropertiesCommand, narrowed to one custom field, which is
        /// given by both its name and its id.
        /// </summary>
        public List<DbDescriptionObject> UpdateCustomFieldsExtendedPropertiesCommand(int databaseId, List<int> modulesIds, string types,
            string customFieldName, int customFieldId, DbTransaction transaction = null)
        {
            // The single customFieldId is turned into text for CUSTOM_FIELDS_IDS, so 42 becomes
            // "42". The module list is joined exactly as in UpdateExtendedPropertiesCommand.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("MODULES", String.Join(",", modulesIds.Select(x => x.ToString())))
                .AddCustomParameter("CUSTOM_FIELD", customFieldName)
                .AddCustomParameter("TYPES", types)
                .AddCustomParameter("CUSTOM_FIELDS_IDS", customFieldId.ToString())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteForObjects<DbDescriptionObject>();
        }

        /// <summary>
        /// Same flow as UpdateExtendedPropertiesCommand, with an extra viewType value; it returns
        /// the DbDescriptionObject rows produced by the comments command.
        /// </summary>
        public List<DbDescriptionObject> UpdateCommentsCommand(int databaseId, List<int> modulesIds, string types, string viewType,
            DbTransaction transaction = null)
        {
            // view_type is passed through AddCustomParameter with a lowercase name, unlike the
            // uppercase MODULES and TYPES.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddCustomParameter("MODULES", String.Join(",", modulesIds.Select(x => x.ToString())))
                .AddCustomParameter("TYPES", types)
                .AddCustomParameter("view_type", viewType)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteForObjects<DbDescriptionObject>();
        }

        /// <summary>
        /// Takes no flag value; only the id and modified_by are bound, so the stored show-schema
        /// value is set by the command text alone. This method is virtual.
        /// </summary>
        public virtual void UpdateDocumentationShowSchemaFlag(int databaseId, DbTransaction transaction = null)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("modified_by", LoginStrategy.GetUserName()))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Stores an explicit show-schema override; a null flagValue is bound as null instead of
        /// being replaced with true or false.
        /// </summary>
        public void UpdateDocumentationShowSchemaOverride(int databaseId, bool? flagValue, DbTransaction transaction = null)
        {
            (GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("flag_value", flagValue)
                .AddParameter("modified_by", LoginStrategy.GetUserName()))
                .ExecuteNonQueryManaged();
        }
    }
}
