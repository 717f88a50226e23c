/*
 * Response pairing an asset and its badges with its data source; both must be set at
 * initialization.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Common.Models;

public sealed class AssetWithBadgeResponse
{
    public required DetailedAssetWithBadgesDTO Asset { get; init; }
    public required SimpleDataSourceDTO DataSource { get; init; }
}
