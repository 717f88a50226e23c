/*
 * Exposes the inflow, outflow and processor display-name filter properties of DataFlowAssetsModel
 * as sortable and filterable names ending in "AssetDisplayName". Lineage flow listings can
 * therefore be searched and ordered by any of the three asset names.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;
using Sieve.Services;

namespace Brivitro.Api.Configuration.Sieve.ModelConfigurations.QueryMappings;

public class SieveConfigurationForDataFlowAssetsModel : ISieveConfiguration
{
    public void Configure(SievePropertyMapper mapper)
    {
        mapper.Property<DataFlowAssetsModel>(model => model.InflowDisplayNameFilter)
            .CanSort().CanFilter().HasName("inflowAssetDisplayName");
        mapper.Property<DataFlowAssetsModel>(model => model.OutflowDisplayNameFilter)
            .CanSort().CanFilter().HasName("outflowAssetDisplayName");
        mapper.Property<DataFlowAssetsModel>(model => model.ProcessorDisplayNameFilter)
            .CanSort().CanFilter().HasName("processorAssetDisplayName");
    }
}
