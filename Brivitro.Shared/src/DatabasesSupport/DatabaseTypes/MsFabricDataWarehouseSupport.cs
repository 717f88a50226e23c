/*
 * Takes all of its behaviour from AzureSqlDataWarehouseSupport and changes only the display name,
 * the database type and the stored type value.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class MsFabricDataWarehouseSupport : AzureSqlDataWarehouseSupport
    {
        public override string FriendlyDisplayName => "MS Fabric - Data Warehouse";

        public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
            SharedDatabaseTypeEnum.DatabaseType.MsFabricDataWarehouse;

        public override string TypeValue => "MS_FABRIC_DATA_WAREHOUSE";
    }
}
