/*
 * Carries one bookmarked asset together with its parent asset and its data source, one item of the
 * bookmark assets collection.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkAssets;

public sealed class GetBookmarkAssetResponse
{
    public DetailedAssetDTO Asset { get; init; }
    public DetailedAssetDTO ParentAsset { get; init; }
    public SimpleDataSourceDTO DataSource { get; init; }
}
