/*
 * Public shape of one newly published asset: creation timestamp, asset, parent asset and data
 * source, filled by AutoMapper from PortalActivityResponse by matching names.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetNewlyPublished;

public sealed class GetNewlyPublishedAssetResponse
{
    [DateTimeUtc]
    public DateTime CreationDate { get; init; }

    public DetailedAssetDTO Asset { get; init; }
    public DetailedAssetDTO ParentAsset { get; init; }
    public SimpleDataSourceDTO DataSource { get; init; }
}
