/*
 * Adapts the shared SQL documentation manipulation commands to this provider under the command
 * group "Manipulation.Documentations". The insert and update overrides pass their arguments
 * through to the base class in the same order, but always send useSuffix as true, whatever the
 * caller gives. UpdateDocumentationShowSchemaFlag works out a flag from how many schemas a
 * documentation has. It reads them through a select-side DocumentationsCommandsBase built from the
 * same configuration, then writes the flag with UpdateDocumentationShowSchemaFlagWithValue, with
 * both steps inside one RunTransactionally block.
 */
using System.Data.Common;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Documentations;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Select.Documentations;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;

namespace Brivitro.Data.Sql.SqlServerCe.Commands.Manipulation.Documentations
{
    public class DocumentationsCommandsBase<ConnectionType> : Data.Sql.Base.Commands.Manipulation.Documentations.DocumentationsCommandsBase<ConnectionType>,
        IDocumentationsCommands
        where ConnectionType : DbConnection, new()
    {
        public DocumentationsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Documentations")
        {
        }

        /// <summary>
        /// The caller's useSuffix is ignored and the base call receives true. Every other argument,
        /// including credentials, SSL paths and the ten generic parameters, is forwarded unchanged
        /// and in the same order.
        /// </summary>
        public override int? InsertDocumentation(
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
            string? description,
            string? descriptionSearch,
            bool windowsAuthentication,
            bool? differentSchema,
            bool? multipleSchemas,
            string filter,
            string dbmsVersion,
            DbTransaction transaction = null,
            string authenticationDatabase = null,
            string replicaSet = null,
            string multiHost = null,
            string sslType = null,
            string sslKeyPath = null,
            string sslCertPath = null,
            string sslCaPath = null,
            string? connectionRole = null,
            string? perspective = null,
            string? param1 = null,
            string? param2 = null,
            string? param3 = null,
            string? param4 = null,
            string? param5 = null,
            string? param6 = null,
            string? param7 = null,
            string? param8 = null,
            string? param9 = null,
            string? param10 = null,
            bool useSuffix = false)
        {
            return base.InsertDocumentation(name, title, connectionType, host, user, password, type, port,
                serviceName, oracleSid, instanceIdentifier, description, descriptionSearch, windowsAuthentication,
                differentSchema, multipleSchemas, filter, dbmsVersion, transaction,
                authenticationDatabase, replicaSet, multiHost, sslType, sslKeyPath,
                sslCertPath, sslCaPath, connectionRole, perspective,
                param1, param2, param3, param4, param5,
                param6, param7, param8, param9, param10, useSuffix: true);
        }

        /// <summary>
        /// Same pattern as InsertDocumentation for the smaller set of descriptive fields: the
        /// arguments are forwarded as given and useSuffix is fixed to true.
        /// </summary>
        public override int? InsertDocumentationBaseInformation(
            string name,
            string title,
            string host,
            string type,
            string? description,
            string? descriptionSearch,
            string dbmsVersion,
            string serviceName,
            string oracleSid,
            string instanceIdentifier,
            bool? differentSchema,
            bool? multipleSchemas,
            DbTransaction transaction = null,
            string? perspective = null,
            string? param1 = null,
            string? param2 = null,
            string? param3 = null,
            string? param4 = null,
            string? param5 = null,
            string? param6 = null,
            string? param7 = null,
            string? param8 = null,
            string? param9 = null,
            string? param10 = null,
            bool useSuffix = false)
        {
            return base.InsertDocumentationBaseInformation(name, title, host, type, description, descriptionSearch,
                dbmsVersion, serviceName, oracleSid, instanceIdentifier, differentSchema, multipleSchemas, transaction,
                perspective, param1, param2, param3, param4, param5, param6, param7, param8, param9, param10, useSuffix: true);
        }

        /// <summary>
        /// This is not an override and takes no useSuffix flag; it forwards each argument,
        /// including the transaction, straight to the base CopyDocumentation.
        /// </summary>
        public void CopyDocumentation(int sourceId, int destinationId, string sourceRepository, string destintationRepository, int synchDescriptions, int synchUserObjects,
            int userId, string clientVersion, int savingHistoryIsEnabled, DbTransaction transaction = null)
        {
            base.CopyDocumentation(sourceId, destinationId, sourceRepository, destintationRepository, synchDescriptions, synchUserObjects,
                userId, clientVersion, savingHistoryIsEnabled, transaction);
        }

        /// <summary>
        /// The update counterpart of InsertDocumentation: databaseId picks the row, the other
        /// values are passed through, and useSuffix is forced to true.
        /// </summary>
        public override void UpdateDocumentation(
            int? databaseId,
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
            string? description,
            string? descriptionSearch,
            bool windowsAuthentication,
            bool? differentSchema,
            bool? multipleSchemas,
            string filter,
            string dbmsVersion,
            DbTransaction transaction = null,
            string authenticationDatabase = null,
            string replicaSet = null,
            string multiHost = null,
            string sslType = null,
            string sslKeyPath = null,
            string sslCertPath = null,
            string sslCaPath = null,
            string? connectionRole = null,
            string? perspective = null,
            string? param1 = null,
            string? param2 = null,
            string? param3 = null,
            string? param4 = null,
            string? param5 = null,
            string? param6 = null,
            string? param7 = null,
            string? param8 = null,
            string? param9 = null,
            string? param10 = null,
            bool useSuffix = false)
        {
            base.UpdateDocumentation(databaseId, name, title, connectionType, host, user, password, type, port,
                serviceName, oracleSid, instanceIdentifier, description, descriptionSearch,
                windowsAuthentication, differentSchema, multipleSchemas, filter, dbmsVersion, transaction,
                authenticationDatabase, replicaSet, multiHost, sslType, sslKeyPath, sslCertPath, sslCaPath,
                connectionRole, perspective, param1, param2, param3, param4, param5, param6, param7, param8,
                param9, param10, useSuffix: true);
        }

        /// <summary>
        /// Forwards the whole Database object and the transaction, and fixes useSuffix to true as
        /// the other overrides do.
        /// </summary>
        public override void UpdateDocumentationWithCustomFields(
            Database database,
            DbTransaction transaction = null,
            bool useSuffix = false)
        {
            base.UpdateDocumentationWithCustomFields(database, transaction, useSuffix: true);
        }

        /// <summary>
        /// The schema read and the flag update both receive the internalTransaction supplied by
        /// RunTransactionally, so the flag is written in the same transaction as the schema list it
        /// is based on.
        /// </summary>
        public override void UpdateDocumentationShowSchemaFlag(int databaseId,
            DbTransaction transaction = null)
        {
            this.RunTransactionally((internalTransaction) =>
            {
                // A new select-side commands object is created on each call from this instance's
                // configuration and connection string. It is a different class from this one,
                // although it has the same name.
                var documentationsCommandsBase = new Data.Sql.Base.Commands.Select.Documentations.DocumentationsCommandsBase<ConnectionType>(ConfigurationData,
                        ConfigurationData.ConnectionString);
                // The flag is true only for more than one schema. For example, two schemas give
                // Count 2 and true, while one schema or none gives false.
                bool showSchema = (documentationsCommandsBase.GetDocumenationSchemas(databaseId, internalTransaction).
                    Count > 1);
                UpdateDocumentationShowSchemaFlagWithValue(databaseId, showSchema, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// GetCommand resolves the statement from this method's reflection identity and the
        /// transaction. The parameters bind database_id, the flag value, and the current user name
        /// from LoginStrategy as modified_by.
        /// </summary>
        protected void UpdateDocumentationShowSchemaFlagWithValue(int databaseId, bool flagValue,
            DbTransaction transaction = null)
        {
            var command = GetCommand(
                System.Reflection.MethodBase.GetCurrentMethod(), transaction
            ).AddParameter("database_id", databaseId)
                .AddParameter("flag_value", flagValue)
                .AddParameter("modified_by", LoginStrategy.GetUserName());

            // The statement is run without reading rows, and nothing about the affected row count
            // is returned to callers.
            command.ExecuteNonQueryManaged();
        }
    }
}
