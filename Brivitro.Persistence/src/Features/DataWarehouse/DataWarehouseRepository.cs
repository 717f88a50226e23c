/*
 * Refreshes data-warehouse tables by running a fixed list of SQL scripts one after another on the
 * repository context. The scripts are read from embedded resources through
 * DataWarehouseQueryProvider. The command timeout is raised to five minutes before the loop, and
 * each script runs as raw SQL with no parameters.
 */
using Brivitro.Persistence.Features.DataWarehouse.Interfaces;
using Brivitro.Persistence.Features.DataWarehouse.Tools;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.DataWarehouse
{
    internal sealed class DataWarehouseRepository : IDataWarehouseRepository
    {
        private CustomRepositoryContext _customRepositoryContext;

        public DataWarehouseRepository(CustomRepositoryContext customRepositoryContext)
        {
            _customRepositoryContext = customRepositoryContext;
        }

        public async Task UpdateTables(CancellationToken cancellationToken = default)
        {
            // The timeout is set on the context, so it also covers any later command issued
            // through this same context instance.
            _customRepositoryContext.Database.SetCommandTimeout(TimeSpan.FromMinutes(5));

            // Every script is read before any of them runs, and the array order is the execution
            // order.
            string[] queries = new string[] {
                DataWarehouseQueryProvider.GetUpdateDataWarehouseDomainAssets(),
                DataWarehouseQueryProvider.RefreshDataWarehouseDatabasesUpdates(),
                DataWarehouseQueryProvider.RefreshDataWarehouseDatabasesUpdatesSteps(),
                DataWarehouseQueryProvider.GetUpdateTables(),
                DataWarehouseQueryProvider.GetUpdateDatabasesTypesDaily(),
                DataWarehouseQueryProvider.GetUpdateDatabases(),
                DataWarehouseQueryProvider.GetUpdateDatabasesDaily(),
                DataWarehouseQueryProvider.GetUpdateCatalogAssets(),
                DataWarehouseQueryProvider.GetUpdateColumns(),
                DataWarehouseQueryProvider.GetUpdateSchemaChanges(),
                DataWarehouseQueryProvider.GetUpdateSuggestionsColumnRulesDetails(),
                DataWarehouseQueryProvider.GetUpdateSuggestionsColumnRules(),
                DataWarehouseQueryProvider.GetUpdateRuleInstances(),
                DataWarehouseQueryProvider.GetUpdateRuleInstancesDaily()
            };

            // Each script is awaited before the next one starts. An exception or a cancellation
            // ends the loop, leaving the later scripts unrun after the earlier ones have already
            // executed.
            foreach (string query in queries)
            {
                await _customRepositoryContext.Database.ExecuteSqlRawAsync(query, cancellationToken);
            }
        }
    }
}
