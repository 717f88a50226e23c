/*
 * Target of a notification link: the asset, its parent asset and its data source, any of which may
 * stay null.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Notifications.DTO;

public class NotificationLinkDTO 
{
    public SimpleAssetDTO Asset { get; set; }
    public SimpleAssetDTO ParentAsset { get; set; }
    public SimpleDataSourceDTO DataSource { get; set; }
}
