/*
 * Registers AutoMapper maps from the internal results built by the portal activity handlers to
 * their public response types. The maps use default conventions, so properties pair by name, as
 * CreationDate, Asset, ParentAsset and DataSource do.
 */
using AutoMapper;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.PortalActivity.Models;
using Brivitro.Application.Features.PortalActivity.Queries.GetFrequentlyVisited;
using Brivitro.Application.Features.PortalActivity.Queries.GetNewlyPublished;
using Brivitro.Application.Features.PortalActivity.Queries.GetRecentlyViewed;

namespace Brivitro.Application.Features.PortalActivity.Profiles;

public class PortalActivityInternalProfile : Profile
{
    public PortalActivityInternalProfile()
    {
        CreateMap<DetailedAssetResponse, GetFrequentlyViewedAssetResponse>();

        CreateMap<PortalActivityResponse, GetRecentlyViewedAssetResponse>();
        CreateMap<PortalActivityResponse, GetNewlyPublishedAssetResponse>();
    }
}
