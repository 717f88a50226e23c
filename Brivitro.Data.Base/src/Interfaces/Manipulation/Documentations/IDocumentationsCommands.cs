/*
 * Declares write operations for documentations. These cover inserting and updating full connection
 * settings or base information only, manual databases, titles, types, filters and schema display
 * flags, and copying and deleting documentations. Other members update extended properties and
 * comments for a set of modules. Every member takes an optional DbTransaction that defaults to
 * null. Many optional parameters come after the transaction, so a caller supplying them must
 * either pass a transaction argument (null is allowed) or use named arguments.
 */
using static Brivitro.Data.Base.Commands.Parameters.Delegates.ProgressSupport;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.ExtendedProperties;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Documentations
{
    public interface IDocumentationsCommands
    {
        /// <summary>
        /// The full insert carries connection details and credentials, ten generic param slots and
        /// a useSuffix flag. The return type is int?, so callers must handle a result that has no
        /// value.
        /// </summary>
        int? InsertDocumentation(
            string name, string title, string connectionType, string host, string user, string password, string type,
            int? port, string serviceName, string oracleSid, string instanceIdentifier,
            string description, string decsriptionSearch, bool windowsAuthentication, bool? differentSchema,
            bool? multipleSchemas, string filter, string dbmsVersion, DbTransaction transaction = null, 
            string authenticationDatabase = null,
            string replicaSet = null,
            string multiHost = null,
            string sslType = null,
            string sslKeyPath = null,
            string sslCertPath = null,
            string sslCaPath = null,
            string connectionRole = null,
            string perspective = null,
            string param1 = null,
            string param2 = null,
            string param3 = null,
            string param4 = null,
            string param5 = null,
            string param6 = null,
            string param7 = null,
            string param8 = null,
            string param9 = null,
            string param10 = null,
            bool useSuffix = false
            );

        /// <summary>
        /// Differs from InsertDocumentation in four ways. Its key, certificate and CA paths and its
        /// cipher come before the transaction, so they are required. It has no sslKeyPath,
        /// sslCertPath, sslCaPath or useSuffix. Its second description parameter is named
        /// descriptionPlain.
        /// </summary>
        int? InsertDocumentationCE(
            string name, string title, string connectionType, string host, string user, string password, string type,
            int? port, string serviceName, string oracleSid, string instanceIdentifier,
            string description, string descriptionPlain, bool windowsAuthentication, bool? differentSchema,
            bool? multipleSchemas, string filter, string dbmsVersion, string keyPath, string certPath, string caPath,
            string cipher,
            DbTransaction transaction = null,
            string authenticationDatabase = null,
            string replicaSet = null,
            string multiHost = null,
            string sslType = null,
            string connectionRole = null,
            string perspective = null,
            string param1 = null,
            string param2 = null,
            string param3 = null,
            string param4 = null,
            string param5 = null,
            string param6 = null,
            string param7 = null,
            string param8 = null,
            string param9 = null,
            string param10 = null
            );

        /// <summary>
        /// Takes no connection type, user, password, port or filter. It keeps only descriptive and
        /// instance fields, plus the same perspective, ten param slots and useSuffix.
        /// </summary>
        int? InsertDocumentationBaseInformation(
            string name, string title, string host, string type,
            string description, string descriptionPlain, string dbmsVersion, string serviceName,
            string oracleSid, string instanceIdentifier, bool? differentSchema,
            bool? multipleSchemas,
            DbTransaction transaction = null,
            string perspective = null,
            string param1 = null,
            string param2 = null,
            string param3 = null,
            string param4 = null,
            string param5 = null,
            string param6 = null,
            string param7 = null,
            string param8 = null,
            string param9 = null,
            string param10 = null,
            bool useSuffix = false);

        /// <summary>
        /// The update counterpart of the base-information insert, keyed by a nullable databaseId.
        /// It has no differentSchema, multipleSchemas or useSuffix parameters.
        /// </summary>
        void UpdateManualDocumentationBaseInfo(
            int? databaseId, string name, string title, string host, string type,
            string description, string descriptionPlain, string dbmsVersion, string serviceName,
            string oracleSid, string instanceIdentifier,
            DbTransaction transaction = null,
            string perspective = null,
            string param1 = null,
            string param2 = null,
            string param3 = null,
            string param4 = null,
            string param5 = null,
            string param6 = null,
            string param7 = null,
            string param8 = null,
            string param9 = null,
            string param10 = null
            );

        /// <summary>
        /// synchUserObjects, synchDescriptions and savingIsEnabled are ints rather than bools. The
        /// source and destination repositories are passed as strings alongside their ids.
        /// </summary>
        void CopyDocumentation(int sourceId, int destinationId, string sourceRepository,
            string destintationRepository, int synchUserObjects, int synchDescriptions, int? clientId,
            string clientVersion, int savingIsEnabled,
            DbTransaction transaction = null);

        /// <summary>
        /// Mirrors the parameters of InsertDocumentation, but identifies the row by a nullable
        /// databaseId and returns nothing.
        /// </summary>
        void UpdateDocumentation(
            int? databaseId, string name, string title, string connectionType, string host, string user,
            string password, string type, int? port, string serviceName, string oracleSid, string instanceIdentifier,
            string description, string descriptionSearch, bool windowsAuthentication, bool? differentSchema,
            bool? multipleSchemas,
            string filter, string dbmsVersion, DbTransaction transaction = null, 
            string authenticationDatabase = null,
            string replicaSet = null,
            string multiHost = null,
            string sslType = null,
            string sslKeyPath = null,
            string sslCertPath = null,
            string sslCaPath = null,
            string connectionRole = null,
            string perspective = null,
            string param1 = null,
            string param2 = null,
            string param3 = null,
            string param4 = null,
            string param5 = null,
            string param6 = null,
            string param7 = null,
            string param8 = null,
            string param9 = null,
            string param10 = null,
            bool useSuffix = false);

        /// <summary>
        /// Mirrors InsertDocumentationCE in the same way, keeping the key, certificate and CA paths
        /// and the cipher as required parameters.
        /// </summary>
        void UpdateDocumentationCE(
            int? databaseId, string name, string title, string connectionType, string host, string user,
            string password, string type, int? port, string serviceName, string oracleSid, string instanceIdentifier,
            string description, string descriptionSearch, bool windowsAuthentication, bool? differentSchema,
            bool? multipleSchemas,
            string filter, string dbmsVersion, string keyPath, string certPath, string caPath, string cipher, 
            DbTransaction transaction = null,
            string authenticationDatabase = null,
            string replicaSet = null,
            string multiHost = null,
            string sslType = null,
            string connectionRole = null,
            string perspective = null,
            string param1 = null,
            string param2 = null,
            string param3 = null,
            string param4 = null,
            string param5 = null,
            string param6 = null,
            string param7 = null,
            string param8 = null,
            string param9 = null,
            string param10 = null
            );

        /// <summary>
        /// Takes only a title, whereas UpdateManualDatabaseName below takes only an id and no name
        /// value.
        /// </summary>
        int? InsertManualDatabase(string title, DbTransaction transaction = null);
        
        void UpdateManualDatabaseName(int? databaseId, DbTransaction transaction = null);

        /// <summary>
        /// Takes a whole Database object rather than separate fields, with the same useSuffix flag
        /// as the field-by-field update.
        /// </summary>
        void UpdateDocumentationWithCustomFields(Database database, DbTransaction transaction = null, bool useSuffix = false);

        void UpdateDocumentationTitle(int? databaseId, string title, DbTransaction transaction = null);

        void UpdateDocumentationType(int? databaseId, string title, DbTransaction transaction = null);
        void UpdateDocumentationFilter(int? databaseId, string filter, DbTransaction transaction = null);
        
        void DeleteDocumentation(int databaseId, DbTransaction transaction = null);
        
        void DeleteDocumentationCE(int databaseId, DbTransaction transaction = null);

        /// <summary>
        /// Each of the three extended-property and comment methods takes a database id, a list of
        /// module ids and a string of types, and returns a list of DbDescriptionObject. The
        /// custom-field variant adds a field name and id, and the comments variant adds a view
        /// type.
        /// </summary>
        List<DbDescriptionObject> UpdateExtendedPropertiesCommand(int databaseId,
            List<int> modulesIds, string types, DbTransaction transaction = null);

        List<DbDescriptionObject> UpdateCustomFieldsExtendedPropertiesCommand(int databaseId,
            List<int> modulesIds, string types, string customFieldName, int customFieldId, DbTransaction transaction = null);

        List<DbDescriptionObject> UpdateCommentsCommand(int databaseId,
            List<int> modulesIds, string typeNames, string viewType, DbTransaction transaction = null);

        /// <summary>
        /// This form takes only the database id. The override form adds a nullable bool, so null
        /// can be passed as a third value besides true and false.
        /// </summary>
        void UpdateDocumentationShowSchemaFlag(int databaseId, DbTransaction transaction = null);
        void UpdateDocumentationShowSchemaOverride(int databaseId, bool? flagValue, DbTransaction transaction = null);
    }
}
