/*
 * Sets up AutoMapper maps that turn a Triggers entity into three asset views sharing one set of
 * member rules. The BaseAssetModel map holds every explicit member rule. The
 * AssetWithDefinitionModel and BaseAssetModelWithDescription maps reuse those rules through
 * IncludeBase and add only Definition or Description. A trigger is shown as a child of its table:
 * ParentId, ParentType and DataSourceId come from the trigger's table. Title, schema, subtype name
 * and icon are left empty.
 */
using AutoMapper;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Persistence.Profiles.Triggers;

public class TriggerInternalProfile:Profile
{
    public TriggerInternalProfile()
    {
        CreateMap<Repository.EntityFrameworkModel.Models.Triggers, BaseAssetModel>()
            .ForMember(x => x.Id, y => y.MapFrom(src => src.TriggerId))
            .ForMember(x => x.Name, y => y.MapFrom(src => Convert.ToString(src.Name)))
            .ForMember(x => x.Title, y => y.MapFrom(src => Convert.ToString(null as string)))
            .ForMember(x => x.ShowSchema, y => y.MapFrom(src => false))
            .ForMember(x => x.Schema, y => y.MapFrom(src => Convert.ToString(null as string)))
            .ForMember(x => x.Type, y => y.MapFrom(src => Convert.ToString(src.Type)))
            .ForMember(x => x.SubType, y => y.MapFrom(src => Convert.ToString(src.Subtype)))
            .ForMember(x => x.SubTypeName,
                y => y.MapFrom(src => Convert.ToString(null as string)))
            .ForMember(x => x.ParentId, y => y.MapFrom(src => src.TableId as int?))
            .ForMember(x => x.ParentType, y => y.MapFrom(src => Convert.ToString(src.Table.ObjectType)))
            .ForMember(x => x.Status,
                y => y.MapFrom(src => Convert.ToString(src.Status)))
            .ForMember(x => x.Source, y => y.MapFrom(src => Convert.ToString(src.Source)))
            .ForMember(x => x.IconId, y => y.MapFrom(src => (int?)null))
            .ForMember(x => x.DataSourceId, y => y.MapFrom(src => src.Table.DatabaseId as int?))
            .ForMember(x => x.DisplayNameFilter, y => y.MapFrom(src => Convert.ToString(src.Name)));
        
        CreateMap<Repository.EntityFrameworkModel.Models.Triggers, AssetWithDefinitionModel>()
            .IncludeBase<Repository.EntityFrameworkModel.Models.Triggers, BaseAssetModel>()
            .ForMember(x => x.Definition, 
                y => y.MapFrom(src => src.Definition));
            
        CreateMap<Repository.EntityFrameworkModel.Models.Triggers, BaseAssetModelWithDescription>()
            .IncludeBase<Repository.EntityFrameworkModel.Models.Triggers, BaseAssetModel>()
            .ForMember(x => x.Description, 
                y => y.MapFrom(src => Convert.ToString(src.Description)));
    }
}
