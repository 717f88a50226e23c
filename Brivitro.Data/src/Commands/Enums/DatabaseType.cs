
/*
 * Names the database and source kinds the data layer can target (DatabaseType) and where a license
 * comes from (LicenseEnum). Members have no explicit values, so each one's integer is its position
 * from zero.
 */
namespace Brivitro.Data.Commands.Enums
{
    /// <summary>
    /// Inserting or reordering a member changes the integer of every member after it, so append new
    /// kinds at the end if numeric values matter anywhere.
    /// </summary>
    public enum DatabaseType
    {
        SqlServer, SqlServerCe,
        AzureSQLDatabase, AzureSQLDataWarehouse,
        Oracle,
        MySql,
        MariaDB,
        Aurora,
        PostgreSQL,
        Redshift,
        PerconaMySQL,
        Snowflake,
        AuroraPostgreSQL,
        Db2LUW,
        Db2Cloud,
        Odbc,
        /// <summary>
        /// Kept only so legacy command import files still map, and the compiler warns when new code
        /// uses it.
        /// </summary>
        [System.Obsolete("Needed for the legacy CMD import files. Should not be used in new places.")]
        MySQL8,
        [System.Obsolete("Needed for the legacy CMD import files. Should not be used in new places.")]
        PerconaMySQL8,
        IBMDB2BigQuery,
        Vertica,
        Teradata,
        MongoDB,
        Cassandra,
        GoogleBigQuery,
        Elasticsearch,
        Neo4j,
        SsasTabular,
        PowerBiDataset,
        CosmosDBSql, CosmosDbCassandra, CosmosDbMongoDB, CosmosDbTable, CosmosDbGremlin,
        AmazonKeyspaces,
        Salesforce,
        HiveMetastoreAzureSQL, HiveMetastoreMariaDB, HiveMetastoreMySQL, HiveMetastoreOracle, HiveMetastorePostgreSQL, HiveMetastoreSQLServer,
        SapAse,
        DdlScript,
        Athena,
        Tableau,
        AmazonS3,
        InterfaceTables,
        Dataverse,
        Dynamics365,
        DynamoDB,
        SapHana,
        Astra,
        NetSuite,
        DBT,
        SSIS,
        AzureBlobStorage,
        AzureDataLakeStorage
    }

    /// <summary>
    /// Two sources: BrivitroAccount is 0 and LocalFile is 1.
    /// </summary>
    public enum LicenseEnum
    {
        BrivitroAccount, LocalFile
    }
}
