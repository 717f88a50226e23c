/*
 * Holds one init-only setting: an updating interval counted in seconds.
 */
namespace Brivitro.Persistence.Features.DataWarehouse.Configurations
{
    public class DataWarehouseConfiguration
    {
        public int UpdatingIntervalInSeconds { get; init; }
    }
}
