/*
 * Inherits everything from PowerBiReportsAndDatasetsSupport and overrides only the display name,
 * the database type and the stored type value.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport.DatabaseTypes
{
    internal class MsFabricPowerBiSupport : PowerBiReportsAndDatasetsSupport
    {
        public override string FriendlyDisplayName => "MS Fabric - Power BI";

        public override SharedDatabaseTypeEnum.DatabaseType SupportedDatabaseType =>
            SharedDatabaseTypeEnum.DatabaseType.MsFabricPowerBi;

        public override string TypeValue => "MS_FABRIC_POWER_BI";
    }
}
