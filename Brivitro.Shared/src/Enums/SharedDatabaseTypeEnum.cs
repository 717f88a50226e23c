/*
 * Defines the connector kinds as a numbered enum and offers static helpers that turn a kind into
 * strings, yes/no group checks and filtered lists. Port, type string, display name, string parsing
 * and capability flags come from DatabaseSupportFactoryShared: GetDatabaseType parses a string,
 * and GetDatabaseSupport returns a support object whose properties are read here. License strings
 * and the group checks are hard-coded switches and comparisons in this class, so they must be kept
 * in step with the enum by hand. The list helpers walk every enum value, keep those whose support
 * object reports a capability, and convert each kept value back through TypeToString. Nothing is
 * cached or shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Shared.DatabasesSupport;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Holds no instance state; callers use only the nested enum and the static helpers.
    /// </summary>
    public class SharedDatabaseTypeEnum
    {
        /// <summary>
        /// Every member has an explicit value, from 1 to 105 with no gaps, so reordering members
        /// changes no numbers and no member equals 0; a default(DatabaseType) or any integer cast
        /// outside 1..105 matches no member, makes GetConnectorLicenseString throw and makes
        /// IsConnectorActive return true.
        /// </summary>
        public enum DatabaseType
        {
            SqlServer = 1,
            Oracle = 2,
            MySQL = 3,
            MariaDB = 4,
            AzureSQLDatabase = 5,
            AzureSQLDataWarehouse = 6,
            Aurora = 7,
            PostgreSQL = 8,
            PerconaMySQL = 9,
            Snowflake = 10,
            Redshift = 11,
            Manual = 12,
            AuroraPostgreSQL = 13,
            Db2LUW = 14,
            Db2Cloud = 15,
            Odbc = 16,
            /// <summary>
            /// Obsolete without the error flag only raises a compiler warning, so existing
            /// references still build; GetConnectorLicenseString gives this member the same license
            /// string as MySQL.
            /// </summary>
            [Obsolete("Needed for the legacy CMD import files. Should not be used in new places.")]
            MySQL8 = 17,
            /// <summary>
            /// Same warning-only marking; GetConnectorLicenseString gives this member the same
            /// license string as PerconaMySQL.
            /// </summary>
            [Obsolete("Needed for the legacy CMD import files. Should not be used in new places.")]
            PerconaMySQL8 = 18,
            IBMDb2BigQuery = 19,
            Vertica = 20,
            MongoDB = 21,
            Cassandra = 22,
            GoogleBigQuery = 23,
            Elasticsearch = 24,
            Neo4j = 25,
            SsasTabular = 26,
            PowerBiDataset = 27,
            CosmosDB = 28,
            CosmosDbSQL = 29,
            CosmosDbCassandra = 30,
            CosmosDbMongoDB = 31,
            CosmosDbTable = 32,
            CosmosDbGremlin = 33,
            HiveMetastore = 34,
            HiveMetastoreMySQL = 35,
            HiveMetastoreMariaDB = 36,
            HiveMetastorePostgreSQL = 37,
            HiveMetastoreOracle = 38,
            HiveMetastoreSQLServer = 39,
            HiveMetastoreAzureSQL = 40,
            AmazonKeyspaces = 41,
            Salesforce = 42,
            SapAse = 43,
            DdlScript = 44,
            Athena = 45,
            Tableau = 46,
            ApacheHiveMetastore = 47,
            ApacheImpalaMetastore = 48,
            ApacheSparkMetastore = 49,
            DatabricksMetastore = 50,
            AmazonS3 = 51,
            InterfaceTables = 52,
            Dataverse = 53,
            Dynamics365 = 54,
            DynamoDB = 55,
            SapHana = 56,
            Astra = 57,
            NetSuite = 58,
            DBTCore = 59,
            SSIS = 60,
            AzureBlobStorage = 61,
            AzureDataLakeStorage = 62,
            PowerBiReportsAndDatasets = 63,
            ManualReporting = 64,
            DBT = 65,
            DBTCloud = 66,
            AzureDataFactory = 67,
            Redash = 68,
            TableauReporting = 69,
            SSRS = 70,
            PowerBiReportServer = 71,
            AzureSynapsePipelines = 72,
            LocalFile = 73,
            MySQLCore = 74,
            AzureSQLEdge = 75,
            InterfaceTablesReporting = 76,
            FtpSftp = 77,
            SsasMultidimensional = 78,
            CustomConnector = 79,
            MsFabric = 80,
            MsFabricPowerBi = 81,
            MsFabricDataFactory = 82,
            MsFabricDataWarehouse = 83,
            MsFabricRealTimeAnalytics = 84,
            AzureAsTabular = 85,
            Databricks = 86,
            PasteMetadata = 87,
            PasteMetadataReporting = 88,
            OracleEBS = 89,
            DocumentDB = 90,
            ApacheAtlas = 91,
            QlikSense=92,
            AmazonQuickSight = 93,
            OpenAPI = 94,
            Fivetran = 95,
            SharePointLists = 96,
            QlikSenseOnPrem = 97,
            SapBusinessObjects = 98,
            SnowflakeEnterpriseLineage = 99,
            Purview = 100,
            Hevo = 101,
            Cloudera = 102,
            OraclePeopleSoft = 103,
            Coalesce = 104,
            OpenLineage = 105,
        }

        /// <summary>
        /// Hands the nullable type straight to the factory with no null check of its own and reads
        /// DefaultConnectionPort off the returned support object, so the port comes back as a
        /// string rather than a number.
        /// </summary>
        public static string GetDefaultPort(DatabaseType? databaseType)
        {
            return Brivitro.Shared.DatabasesSupport.DatabaseSupportFactoryShared.GetDatabaseSupport(databaseType).DefaultConnectionPort;
        }

        /// <summary>
        /// Parsing lives entirely in the factory; the nullable result is what
        /// IsManualDatabase(string) and StringToDisplayName test for a failed parse.
        /// </summary>
        public static DatabaseType? StringToType(string databaseTypeString)
        {
            return Brivitro.Shared.DatabasesSupport.DatabaseSupportFactoryShared.GetDatabaseType(databaseTypeString);
        }

        /// <summary>
        /// Parses first and only then asks for the support object, so an unrecognised string gives
        /// null here instead of reaching GetDatabaseSupport with a null type.
        /// </summary>
        public static string StringToDisplayName(string databaseTypeString)
        {
            var dbType = Brivitro.Shared.DatabasesSupport.DatabaseSupportFactoryShared.GetDatabaseType(databaseTypeString);
            // This guard is what separates this method from TypeToStringForDisplay, which passes a
            // null type to the factory unchecked.
            if (dbType == null)
                return null;
            return Brivitro.Shared.DatabasesSupport.DatabaseSupportFactoryShared.GetDatabaseSupport(dbType).FriendlyDisplayName;
        }

        /// <summary>
        /// Reads TypeValue, the string form the list helpers below return for each kept type.
        /// </summary>
        public static string TypeToString(DatabaseType? databaseType)
        {
            return Brivitro.Shared.DatabasesSupport.DatabaseSupportFactoryShared.GetDatabaseSupport(databaseType).TypeValue;
        }

        /// <summary>
        /// Reads the same FriendlyDisplayName property as StringToDisplayName, so for a string s
        /// that parses, StringToDisplayName(s) equals TypeToStringForDisplay(StringToType(s)).
        /// </summary>
        public static string TypeToStringForDisplay(DatabaseType? databaseType)
        {
            return Brivitro.Shared.DatabasesSupport.DatabaseSupportFactoryShared.GetDatabaseSupport(databaseType).FriendlyDisplayName;
        }

        /// <summary>
        /// Unlike the conversions above, this mapping is a hard-coded switch and does not consult
        /// the factory. Several kinds share one license: Db2LUW, Db2Cloud and IBMDb2BigQuery all
        /// give CONNECTOR_DB2, and each obsolete MySQL8 variant shares its base kind's string.
        /// Seven members have no case and throw: CosmosDB, HiveMetastore, ApacheHiveMetastore,
        /// ApacheImpalaMetastore, ApacheSparkMetastore, DatabricksMetastore and LocalFile.
        /// </summary>
        public static string GetConnectorLicenseString(SharedDatabaseTypeEnum.DatabaseType value)
        {
            switch (value)
            {
                case SharedDatabaseTypeEnum.DatabaseType.Aurora:
                    return "CONNECTOR_AURORA";
                case SharedDatabaseTypeEnum.DatabaseType.AuroraPostgreSQL:
                    return "CONNECTOR_AURORA_POSTGRESQL";
                case SharedDatabaseTypeEnum.DatabaseType.AzureSQLDatabase:
                    return "CONNECTOR_AZURESQLDB";
                case SharedDatabaseTypeEnum.DatabaseType.AzureSQLDataWarehouse:
                    return "CONNECTOR_AZURESQLDW";
                case SharedDatabaseTypeEnum.DatabaseType.Cassandra:
                    return "CONNECTOR_CASSANDRA";
                case SharedDatabaseTypeEnum.DatabaseType.Db2LUW:
                // Case labels stacked this way fall through to one return, which is how several
                // types map to one license.
                case SharedDatabaseTypeEnum.DatabaseType.Db2Cloud:
                case SharedDatabaseTypeEnum.DatabaseType.IBMDb2BigQuery:
                    return "CONNECTOR_DB2";
                case SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery:
                    return "CONNECTOR_GOOGLE_BIGQUERY";
                case SharedDatabaseTypeEnum.DatabaseType.MariaDB:
                    return "CONNECTOR_MARIADB";
                case SharedDatabaseTypeEnum.DatabaseType.MongoDB:
                    return "CONNECTOR_MONGODB";
                case SharedDatabaseTypeEnum.DatabaseType.MySQL:
                case SharedDatabaseTypeEnum.DatabaseType.MySQL8:
                    return "CONNECTOR_MYSQL";
                case SharedDatabaseTypeEnum.DatabaseType.Odbc:
                    return "CONNECTOR_ODBC";
                case SharedDatabaseTypeEnum.DatabaseType.Oracle:
                    return "CONNECTOR_ORACLE";
                case SharedDatabaseTypeEnum.DatabaseType.PerconaMySQL:
                case SharedDatabaseTypeEnum.DatabaseType.PerconaMySQL8:
                    return "CONNECTOR_PERCONA_MYSQL";
                case SharedDatabaseTypeEnum.DatabaseType.PostgreSQL:
                    return "CONNECTOR_POSTGRESQL";
                case SharedDatabaseTypeEnum.DatabaseType.Redshift:
                    return "CONNECTOR_REDSHIFT";
                case SharedDatabaseTypeEnum.DatabaseType.Snowflake:
                    return "CONNECTOR_SNOWFLAKE";
                case SharedDatabaseTypeEnum.DatabaseType.SqlServer:
                    return "CONNECTOR_SQLSERVER";
                case SharedDatabaseTypeEnum.DatabaseType.Vertica:
                    return "CONNECTOR_VERTICA";
                case SharedDatabaseTypeEnum.DatabaseType.Manual:
                    return "CONNECTOR_MANUAL";
                case SharedDatabaseTypeEnum.DatabaseType.Elasticsearch:
                    return "CONNECTOR_ELASTICSEARCH";
                case SharedDatabaseTypeEnum.DatabaseType.Neo4j:
                    return "CONNECTOR_NEO4J";
                case SharedDatabaseTypeEnum.DatabaseType.SsasTabular:
                    return "CONNECTOR_SSAS_TABULAR";
                case SharedDatabaseTypeEnum.DatabaseType.PowerBiDataset:
                    return "CONNECTOR_POWER_BI_DATASET";
                case SharedDatabaseTypeEnum.DatabaseType.CosmosDbSQL:
                    return "CONNECTOR_COSMOS_DB_SQL";
                case SharedDatabaseTypeEnum.DatabaseType.CosmosDbCassandra:
                    return "CONNECTOR_COSMOS_DB_CASSANDRA";
                case SharedDatabaseTypeEnum.DatabaseType.CosmosDbMongoDB:
                    return "CONNECTOR_COSMOS_DB_MONGODB";
                case SharedDatabaseTypeEnum.DatabaseType.CosmosDbTable:
                    return "CONNECTOR_COSMOS_DB_TABLE";
                case SharedDatabaseTypeEnum.DatabaseType.CosmosDbGremlin:
                    return "CONNECTOR_COSMOS_DB_GREMLIN";
                case SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreSQLServer:
                    return "CONNECTOR_HIVE_METASTORE_SQLSERVER";
                case SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMariaDB:
                    return "CONNECTOR_HIVE_METASTORE_MARIADB";
                case SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMySQL:
                    return "CONNECTOR_HIVE_METASTORE_MYSQL";
                case SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreOracle:
                    return "CONNECTOR_HIVE_METASTORE_ORACLE";
                case SharedDatabaseTypeEnum.DatabaseType.HiveMetastorePostgreSQL:
                    return "CONNECTOR_HIVE_METASTORE_POSTGRESQL";
                case SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreAzureSQL:
                    return "CONNECTOR_HIVE_METASTORE_AZURE_SQL";
                case SharedDatabaseTypeEnum.DatabaseType.AmazonKeyspaces:
                    return "CONNECTOR_AMAZON_KEYSPACES";
                case SharedDatabaseTypeEnum.DatabaseType.Salesforce:
                    return "CONNECTOR_SALESFORCE";
                case SharedDatabaseTypeEnum.DatabaseType.SapAse:
                    return "CONNECTOR_SAP_ASE";
                case SharedDatabaseTypeEnum.DatabaseType.DdlScript:
                    return "CONNECTOR_DDL_SCRIPT";
                case SharedDatabaseTypeEnum.DatabaseType.Tableau:
                    return "CONNECTOR_TABLEAU_DATA";
                case SharedDatabaseTypeEnum.DatabaseType.Athena:
                    return "CONNECTOR_ATHENA";
                case SharedDatabaseTypeEnum.DatabaseType.AmazonS3:
                    return "CONNECTOR_AWS_S3";
                case SharedDatabaseTypeEnum.DatabaseType.InterfaceTables:
                    return "CONNECTOR_INTERFACE_TABLES";
                case SharedDatabaseTypeEnum.DatabaseType.Dataverse:
                    return "CONNECTOR_DATAVERSE";
                case SharedDatabaseTypeEnum.DatabaseType.Dynamics365:
                    // Dynamics365 gets its own string, distinct from the CONNECTOR_DATAVERSE that
                    // Dataverse returns.
                    return "CONNECTOR_DYNAMICS_DATAVERSE";
                case SharedDatabaseTypeEnum.DatabaseType.DynamoDB:
                    return "CONNECTOR_DYNAMODB";
                case SharedDatabaseTypeEnum.DatabaseType.SapHana:
                    return "CONNECTOR_SAP_HANA";
                case SharedDatabaseTypeEnum.DatabaseType.Astra:
                    return "CONNECTOR_ASTRADB";
                case SharedDatabaseTypeEnum.DatabaseType.NetSuite:
                    return "CONNECTOR_NETSUITE";
                case SharedDatabaseTypeEnum.DatabaseType.DBTCore:
                    return "CONNECTOR_DBT_CORE";
                case SharedDatabaseTypeEnum.DatabaseType.SSIS:
                    return "CONNECTOR_SSIS";
                case SharedDatabaseTypeEnum.DatabaseType.AzureBlobStorage:
                    return "CONNECTOR_AZURE_BLOB_STORAGE";
                case SharedDatabaseTypeEnum.DatabaseType.AzureDataLakeStorage:
                    return "CONNECTOR_AZURE_DATA_LAKE_STORAGE";
                case SharedDatabaseTypeEnum.DatabaseType.PowerBiReportsAndDatasets:
                    return "CONNECTOR_POWER_BI";
                case SharedDatabaseTypeEnum.DatabaseType.ManualReporting:
                    return "CONNECTOR_MANUAL_REPORTING";
                case SharedDatabaseTypeEnum.DatabaseType.DBT:
                    return "CONNECTOR_DBT";
                case SharedDatabaseTypeEnum.DatabaseType.DBTCloud:
                    return "CONNECTOR_DBT_CLOUD";
                case SharedDatabaseTypeEnum.DatabaseType.AzureDataFactory:
                    return "CONNECTOR_AZURE_DATA_FACTORY";
                case SharedDatabaseTypeEnum.DatabaseType.Redash:
                    return "CONNECTOR_REDASH";
                case SharedDatabaseTypeEnum.DatabaseType.TableauReporting:
                    return "CONNECTOR_TABLEAU_REPORTING";
                case SharedDatabaseTypeEnum.DatabaseType.SSRS:
                    return "CONNECTOR_SSRS";
                case SharedDatabaseTypeEnum.DatabaseType.PowerBiReportServer:
                    return "CONNECTOR_POWER_BI_SERVER";
                case SharedDatabaseTypeEnum.DatabaseType.AzureSynapsePipelines:
                    return "CONNECTOR_AZURE_SYNAPSE_PIPELINE";
                case SharedDatabaseTypeEnum.DatabaseType.MySQLCore:
                    return "CONNECTOR_MYSQL_CORE";
                case SharedDatabaseTypeEnum.DatabaseType.AzureSQLEdge:
                    return "CONNECTOR_AZURE_SQL_EDGE";
                case SharedDatabaseTypeEnum.DatabaseType.InterfaceTablesReporting:
                    return "CONNECTOR_INTERFACE_TABLES_REPORTING";
                case SharedDatabaseTypeEnum.DatabaseType.FtpSftp:
                    return "CONNECTOR_FTP_SFTP";
                case SharedDatabaseTypeEnum.DatabaseType.SsasMultidimensional:
                    return "CONNECTOR_SSAS_MULTIDIMENSIONAL";
                case SharedDatabaseTypeEnum.DatabaseType.CustomConnector:
                    return "CONNECTOR_CUSTOM_CONNECTOR";
                case SharedDatabaseTypeEnum.DatabaseType.MsFabric:
                    return "CONNECTOR_MS_FABRIC";
                case SharedDatabaseTypeEnum.DatabaseType.MsFabricPowerBi:
                    return "CONNECTOR_MS_FABRIC_POWER_BI";
                case SharedDatabaseTypeEnum.DatabaseType.MsFabricDataFactory:
                    return "CONNECTOR_MS_FABRIC_DATA_FACTORY";
                case SharedDatabaseTypeEnum.DatabaseType.MsFabricDataWarehouse:
                    return "CONNECTOR_MS_FABRIC_DATA_WAREHOUSE";
                case SharedDatabaseTypeEnum.DatabaseType.MsFabricRealTimeAnalytics:
                    return "CONNECTOR_MS_FABRIC_REAL_TIME_ANALYTICS";
                case SharedDatabaseTypeEnum.DatabaseType.AzureAsTabular:
                    return "CONNECTOR_SSAS_AZ_TABULAR";
                case SharedDatabaseTypeEnum.DatabaseType.Databricks:
                    return "CONNECTOR_DATABRICKS";
                case SharedDatabaseTypeEnum.DatabaseType.PasteMetadata:
                    return "CONNECTOR_PASTE_METADATA";
                case SharedDatabaseTypeEnum.DatabaseType.PasteMetadataReporting:
                    return "CONNECTOR_PASTE_METADATA_REPORTING";
                case SharedDatabaseTypeEnum.DatabaseType.QlikSense:
                    return "CONNECTOR_QLIK";
                case SharedDatabaseTypeEnum.DatabaseType.OracleEBS:
                    return "CONNECTOR_ORACLE_EBS";
                case SharedDatabaseTypeEnum.DatabaseType.DocumentDB:
                    return "CONNECTOR_DOCUMENTDB";
                case SharedDatabaseTypeEnum.DatabaseType.ApacheAtlas:
                    return "CONNECTOR_APACHE_ATLAS";
                case SharedDatabaseTypeEnum.DatabaseType.AmazonQuickSight:
                    return "CONNECTOR_AMAZON_QUICKSIGHT";
                case SharedDatabaseTypeEnum.DatabaseType.OpenAPI:
                    return "CONNECTOR_OPEN_API";
                case SharedDatabaseTypeEnum.DatabaseType.Fivetran:
                    return "CONNECTOR_FIVETRAN";
                case SharedDatabaseTypeEnum.DatabaseType.SharePointLists:
                    return "CONNECTOR_SHAREPOINT";
                case SharedDatabaseTypeEnum.DatabaseType.QlikSenseOnPrem:
                    return "CONNECTOR_QLIK_ONPREM";
                case SharedDatabaseTypeEnum.DatabaseType.SapBusinessObjects:
                    return "CONNECTOR_SAP_BUSINESS_OBJECTS";
                case SharedDatabaseTypeEnum.DatabaseType.SnowflakeEnterpriseLineage:
                    return "CONNECTOR_SNOWFLAKE_ENTERPRISE_LINEAGE";
                case SharedDatabaseTypeEnum.DatabaseType.Purview:
                    return "CONNECTOR_PURVIEW";
                case SharedDatabaseTypeEnum.DatabaseType.Hevo:
                    return "CONNECTOR_HEVO";
                case SharedDatabaseTypeEnum.DatabaseType.Cloudera:
                    return "CONNECTOR_CLOUDERA";
                case SharedDatabaseTypeEnum.DatabaseType.OraclePeopleSoft:
                    return "CONNECTOR_ORACLE_PEOPLESOFT";
                case SharedDatabaseTypeEnum.DatabaseType.Coalesce:
                    return "CONNECTOR_COALESCE";
                case SharedDatabaseTypeEnum.DatabaseType.OpenLineage:
                    return "CONNECTOR_OPEN_LINEAGE";
                // Reached by any member without a case and by any integer outside the enum, so
                // adding a member to DatabaseType without a case here makes this method throw for
                // it.
                default:
                    throw new ArgumentException($"Provided connector type ({value}) is not supported.");
            }
        }
        /// <summary>
        /// Works as a deny list: only the five kinds listed are inactive, and every other value,
        /// including new members and integers outside the enum, counts as active.
        /// HiveMetastoreOracle is inactive here yet still has a license string and passes
        /// IsHiveMetastore.
        /// </summary>
        public static bool IsConnectorActive(DatabaseType value)
        {
            switch (value)
            {
                case DatabaseType.CosmosDbTable:
                case DatabaseType.CosmosDbGremlin:
                case DatabaseType.HiveMetastoreOracle:
                case DatabaseType.MsFabricDataFactory:
                case DatabaseType.MsFabricRealTimeAnalytics:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// True for exactly one kind, Odbc; every other value, including a future member, gives
        /// false until it is added here.
        /// </summary>
        public static bool IsAvailableForCustomConnector(DatabaseType value)
        {
            return value == SharedDatabaseTypeEnum.DatabaseType.Odbc;
        }

        /// <summary>
        /// Matches eleven kinds: the seven HiveMetastore members plus the Apache Hive, Impala,
        /// Spark and Databricks metastore members. Comparing a null nullable to an enum constant is
        /// false, so null gives false without an explicit check.
        /// </summary>
        public static bool IsHiveMetastore(DatabaseType? value)
        {
            return value == DatabaseType.ApacheHiveMetastore
                || value == DatabaseType.ApacheImpalaMetastore
                || value == DatabaseType.ApacheSparkMetastore
                || value == DatabaseType.DatabricksMetastore
                || value == DatabaseType.HiveMetastore
                || value == DatabaseType.HiveMetastoreAzureSQL
                || value == DatabaseType.HiveMetastoreMariaDB
                || value == DatabaseType.HiveMetastoreMySQL
                || value == DatabaseType.HiveMetastoreOracle
                || value == DatabaseType.HiveMetastorePostgreSQL
                || value == DatabaseType.HiveMetastoreSQLServer;
        }

        /// <summary>
        /// Counts FtpSftp as cloud storage together with the three object-store kinds. The explicit
        /// null check gives the same false that the lifted comparisons would give on null.
        /// </summary>
        public static bool IsCloudStorage(DatabaseType? value)
        {
            if (value == null)
            {
                return false;
            }

            var type = value.Value;
            if (type == SharedDatabaseTypeEnum.DatabaseType.AmazonS3 
                || type == SharedDatabaseTypeEnum.DatabaseType.AzureBlobStorage 
                || type == SharedDatabaseTypeEnum.DatabaseType.AzureDataLakeStorage
                || type == SharedDatabaseTypeEnum.DatabaseType.FtpSftp)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Chooses the label for the synchronise action: blank for null and for three storage
        /// kinds, a connect label for both manual kinds, and the import label for everything else.
        /// FtpSftp is not in the blank group, so IsCloudStorage(FtpSftp) is true while
        /// SynchronizeText(FtpSftp) still returns "Import changes".
        /// </summary>
        public static string SynchronizeText(DatabaseType? databaseType)
        {
            if (databaseType == null)
                return string.Empty;

            switch (databaseType.Value)
            {
                case DatabaseType.AmazonS3:
                case DatabaseType.AzureBlobStorage:
                case DatabaseType.AzureDataLakeStorage:
                    return string.Empty;
                case DatabaseType.Manual:
                case DatabaseType.ManualReporting:
                    return "Connect to database";
                default:
                    return "Import changes";
            }
        }

        /// <summary>
        /// Lifted equality makes null false, so only the two manual kinds give true.
        /// </summary>
        public static bool IsManualDatabase(DatabaseType? databaseType)
        {
            return databaseType == DatabaseType.Manual || databaseType == DatabaseType.ManualReporting;
        }

        /// <summary>
        /// Parses through StringToType first; a string that yields null is treated as not manual
        /// rather than as an error.
        /// </summary>
        public static bool IsManualDatabase(string databaseType)
        {
            return IsManualDatabase(StringToType(databaseType));
        }

        /// <summary>
        /// Groups the interface-table kinds with the paste-metadata kinds, each in a plain and a
        /// reporting variant; null gives false.
        /// </summary>
        public static bool IsOneOfInterfaceTablesDatabaseType(DatabaseType? databaseType)
        {
            return databaseType == DatabaseType.InterfaceTables
                   || databaseType == DatabaseType.InterfaceTablesReporting
                   || databaseType == DatabaseType.PasteMetadata
                   || databaseType == DatabaseType.PasteMetadataReporting;
        }

        /// <summary>
        /// Uses a C# 9 "is ... or" pattern; a null value matches none of the constants, so it
        /// returns false.
        /// </summary>
        public static bool IsCatalogConnector(DatabaseType? databaseType)
        {
            return databaseType is DatabaseType.ApacheAtlas
                or DatabaseType.Purview
                or DatabaseType.Cloudera;
        }

        #region ---- Connectors list helpers ----

        /// <summary>
        /// Walks every enum value in ascending numeric order, obsolete members included, and keeps
        /// those whose support object says SupportsDataQuality. The null-conditional with "??
        /// false" treats a missing support object as unsupported instead of throwing. The query is
        /// deferred, so the factory is called again on each enumeration, and once more per kept
        /// value through TypeToString.
        /// </summary>
        public static IEnumerable<string> GetTypeStringsSupportsDataQuality()
        {
            return Enum.GetValues(typeof(DatabaseType)).Cast<DatabaseType>()
                .Where(type => 
                    DatabaseSupportFactoryShared.GetDatabaseSupport(type)?.SupportsDataQuality ?? false
                )
                .Select(type => TypeToString(type));
        }

        /// <summary>
        /// Same deferred pattern as the data-quality list, filtered on HasEnabledProfiling; a
        /// missing support object drops the type.
        /// </summary>
        public static IEnumerable<string> GetTypeStringsSupportsDataProfiling()
        {
            return Enum.GetValues(typeof(DatabaseType)).Cast<DatabaseType>().Where(type =>
                    DatabaseSupportFactoryShared.GetDatabaseSupport(type)?.HasEnabledProfiling ?? false)
                .Select(type => TypeToString(type));
        }

        /// <summary>
        /// Same deferred pattern, filtered on CanCreateImportCommand, so the result holds the
        /// TypeValue string of every importable kind.
        /// </summary>
        public static IEnumerable<string> GetTypeStringsSupportsImport()
        {
            return Enum.GetValues(typeof(DatabaseType)).Cast<DatabaseType>().Where(type =>
                    DatabaseSupportFactoryShared.GetDatabaseSupport(type)?.CanCreateImportCommand ?? false)
                .Select(type => TypeToString(type));
        }

        #endregion
    }
}
