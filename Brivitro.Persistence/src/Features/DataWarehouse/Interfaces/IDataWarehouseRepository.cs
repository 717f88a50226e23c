/*
 * Contract for one operation that updates the data warehouse tables.
 */
namespace Brivitro.Persistence.Features.DataWarehouse.Interfaces;

public interface IDataWarehouseRepository
{
	Task UpdateTables(CancellationToken cancellationToken = default);
}
