/*
 * Supplies the text of the data-warehouse refresh scripts. Each public method reads one SQL file
 * from the resources embedded in the assembly that contains this class. It uses a name made of
 * Features.DataWarehouse.Resources plus the file name and returns the content as a string. Nothing
 * is cached here, so every call goes back to SQLFileReader. DataWarehouseRepository calls each
 * method once per refresh and runs the scripts in its own order, which differs from the order of
 * the methods here.
 */
using Brivitro.Shared.Tools;
using System.Reflection;

namespace Brivitro.Persistence.Features.DataWarehouse.Tools
{
    public static class DataWarehouseQueryProvider
    {
        /// <summary>
        /// Each constant names one embedded script and is used by exactly one method below, so a
        /// renamed or moved .sql file must be matched here for the read to find it.
        /// </summary>
        private const string GET_UPDATE_DATA_WAREHOUSE_TABLES = "Features.DataWarehouse.Resources.RefreshDataWarehouseTables.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_COLUMNS = "Features.DataWarehouse.Resources.RefreshDataWarehouseColumns.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_SCHEMA_CHANGES = "Features.DataWarehouse.Resources.RefreshDataWarehouseSchemaChanges.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_DOMAIN_ASSETS = "Features.DataWarehouse.Resources.RefreshDataWarehouseDomainAssets.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_CATALOG_ASSETS = "Features.DataWarehouse.Resources.RefreshDataWarehouseCatalogAssets.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_DATABASES = "Features.DataWarehouse.Resources.RefreshDataWarehouseDatabases.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_DATABASES_DAILY = "Features.DataWarehouse.Resources.RefreshDataWarehouseDatabasesDaily.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_DATABASES_TYPES_DAILY = "Features.DataWarehouse.Resources.RefreshDataWarehouseDatabasesTypesDaily.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_DATABASES_UPDATES = "Features.DataWarehouse.Resources.RefreshDataWarehouseDatabasesUpdates.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_DATABASES_UPDATES_STEPS = "Features.DataWarehouse.Resources.RefreshDataWarehouseDatabasesUpdatesSteps.sql";
        /// <summary>
        /// Despite their shorter names, the two column-rule constants point at the Suggestions
        /// scripts.
        /// </summary>
        private const string GET_UPDATE_DATA_WAREHOUSE_COLUMN_RULES = "Features.DataWarehouse.Resources.RefreshDataWarehouseSuggestionsColumnRules.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_COLUMN_RULES_DETAILS = "Features.DataWarehouse.Resources.RefreshDataWarehouseSuggestionsColumnRulesDetails.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_RULE_INSTANCES = "Features.DataWarehouse.Resources.RefreshDataWarehouseRuleInstances.sql";
        private const string GET_UPDATE_DATA_WAREHOUSE_RULE_INSTANCES_DAILY = "Features.DataWarehouse.Resources.RefreshDataWarehouseRuleInstancesDaily.sql";

        /// <summary>
        /// Assembly.GetExecutingAssembly resolves to the assembly that holds this class, so the
        /// scripts must be embedded there and not in a calling project.
        /// </summary>
        public static string GetUpdateColumns()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_COLUMNS);
        }

        public static string GetUpdateDatabasesTypesDaily()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_DATABASES_TYPES_DAILY);
        }

        /// <summary>
        /// This script runs first in DataWarehouseRepository.UpdateTables, ahead of the
        /// database-update scripts.
        /// </summary>
        public static string GetUpdateDataWarehouseDomainAssets()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_DOMAIN_ASSETS);
        }

        public static string GetUpdateCatalogAssets()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_CATALOG_ASSETS);
        }

        public static string GetUpdateDatabases()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_DATABASES);
        }

        /// <summary>
        /// Unlike its neighbours this method uses a Refresh prefix, but it reads its script the
        /// same way. It runs second in UpdateTables, directly before its steps script.
        /// </summary>
        public static string RefreshDataWarehouseDatabasesUpdates()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_DATABASES_UPDATES);
        }

        public static string RefreshDataWarehouseDatabasesUpdatesSteps()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_DATABASES_UPDATES_STEPS);
        }

        public static string GetUpdateDatabasesDaily()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_DATABASES_DAILY);
        }

        public static string GetUpdateSchemaChanges()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_SCHEMA_CHANGES);
        }

        /// <summary>
        /// This script runs fourth in UpdateTables, after the domain-assets script and the two
        /// database-update scripts.
        /// </summary>
        public static string GetUpdateTables()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_TABLES);
        }

        public static string GetUpdateSuggestionsColumnRules()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_COLUMN_RULES);
        }

        /// <summary>
        /// In UpdateTables the details script runs before the column-rules script it sits beside.
        /// </summary>
        public static string GetUpdateSuggestionsColumnRulesDetails()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_COLUMN_RULES_DETAILS);
        }

        public static string GetUpdateRuleInstances()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_RULE_INSTANCES);
        }

        /// <summary>
        /// Daily rule instances are the last script UpdateTables runs, right after the plain
        /// rule-instances script.
        /// </summary>
        public static string GetUpdateRuleInstancesDaily()
        {
            return SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), GET_UPDATE_DATA_WAREHOUSE_RULE_INSTANCES_DAILY);
        }
    }
}
