/*
 * Flattens a portal activity into a PortalActivityAsset by copying nearly every field from the
 * activity's nested Asset. Only the creation date comes from the activity itself. Because the
 * mapping lives in an AutoMapper profile, callers reach it through a mapper configured with this
 * profile rather than by calling it directly.
 */
using AutoMapper;
using Brivitro.Persistence.Features.PortalActivity.Models;

namespace Brivitro.Persistence.Profiles.PortalActivity;

public class PortalActivityInternalProfile : Profile
{
    public PortalActivityInternalProfile()
    {
        // Each member names its Asset path explicitly, because default name matching would look
        // for these names on the activity's own top-level members instead of inside Asset.
        CreateMap<Features.PortalActivity.Models.PortalActivity, PortalActivityAsset>()
            .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Asset.Id))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Asset.Name))
            .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Asset.Title))
            .ForMember(dest => dest.ShowSchema, opt => opt.MapFrom(src => src.Asset.ShowSchema))
            .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => src.Asset.Schema))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.Asset.Type))
            .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => src.Asset.SubType))
            .ForMember(dest => dest.SubTypeName, opt => opt.MapFrom(src => src.Asset.SubTypeName))
            .ForMember(dest => dest.ParentId, opt => opt.MapFrom(src => src.Asset.ParentId))
            .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => src.Asset.ParentType))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.Asset.Status))
            .ForMember(dest => dest.Source, opt => opt.MapFrom(src => src.Asset.Source))
            .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => src.Asset.IconId))
            .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.Asset.DataSourceId))
            .ForMember(dest => dest.DisplayNameFilter, opt => opt.MapFrom(src => src.Asset.DisplayNameFilter))
            .ForMember(dest => dest.CreationDate, opt => opt.MapFrom(src => src.CreationDate));
    }
}
