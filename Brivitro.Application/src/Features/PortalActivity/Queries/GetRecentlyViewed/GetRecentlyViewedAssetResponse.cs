/*
 * Carries one recently viewed entry: when it was recorded, the asset, its parent asset and its
 * data source, filled by AutoMapper in the handler.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetRecentlyViewed;

public sealed class GetRecentlyViewedAssetResponse
{
    [DateTimeUtc]
    public DateTime CreationDate { get; init; }
    public DetailedAssetDTO Asset { get; init; }
    public DetailedAssetDTO ParentAsset { get; init; }
    public SimpleDataSourceDTO DataSource { get; init; }
}
