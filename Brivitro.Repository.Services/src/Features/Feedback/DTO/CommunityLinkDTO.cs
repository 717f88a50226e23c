/*
 * Describes the object a feedback item is linked to: the asset, its parent asset, its data source,
 * and a flag named IsUnknown.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Feedback.DTO;

public class CommunityLinkDTO
{
    public bool IsUnknown { get; set; }
    public SimpleAssetDTO Asset { get; set; }
    public SimpleAssetDTO ParentAsset { get; set; }
    public SimpleDataSourceDTO DataSource { get; set; }
}
