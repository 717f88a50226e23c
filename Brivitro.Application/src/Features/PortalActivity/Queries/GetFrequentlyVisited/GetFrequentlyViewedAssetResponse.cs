/*
 * Public shape of one frequently viewed asset, with its parent asset and data source, filled by
 * AutoMapper from built results.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetFrequentlyVisited;

public class GetFrequentlyViewedAssetResponse
{
    public DetailedAssetDTO Asset { get; init; }
    public DetailedAssetDTO ParentAsset { get; init; }
    public SimpleDataSourceDTO DataSource { get; init; }
}
