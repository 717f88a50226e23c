/*
 * Internal record of one portal activity entry, holding a creation timestamp, the asset, its
 * parent asset and its data source, which the profile maps to public responses.
 */
using Brivitro.CommonModels.Attributes;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.PortalActivity.Models;

internal sealed class PortalActivityResponse
{
    [DateTimeUtc]
    public DateTime CreationDate { get; init; }

    public DetailedAssetDTO Asset { get; init; }
    public DetailedAssetDTO ParentAsset { get; init; }
    public SimpleDataSourceDTO DataSource { get; init; }
}
