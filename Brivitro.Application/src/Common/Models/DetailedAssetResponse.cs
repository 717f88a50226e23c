/*
 * Response carrying a detailed asset, its parent asset in the same detailed shape, and the data
 * source; all three are required.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Common.Models;

public sealed class DetailedAssetResponse
{
    public required DetailedAssetDTO Asset { get; init; }
    public required DetailedAssetDTO ParentAsset { get; init; }
    public required SimpleDataSourceDTO DataSource { get; init; }
}
