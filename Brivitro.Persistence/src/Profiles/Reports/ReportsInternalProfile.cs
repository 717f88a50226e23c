/*
 * Registers AutoMapper rules that turn a report entity into portal asset shapes: a bare
 * id-and-type pair, a base asset record, and two richer records built on top of it. The richer
 * maps pull in every base member rule through IncludeBase and add one member each, so a change to
 * the base map flows into both.
 */
using System;
using AutoMapper;
using Brivitro.Persistence.Profiles.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Persistence.Profiles.Reports
{
    public class ReportsInternalProfile : Profile
    {
        public ReportsInternalProfile()
        {
            // Light map for id/type lookups, where ReportId becomes ObjectId and the object type
            // is rendered as a string.
            CreateMap<Repository.EntityFrameworkModel.Models.Reports, ObjectIdWithType>()
                .ForMember(dest => dest.ObjectId, opt => opt.MapFrom(src => src.ReportId))
                .ForMember(dest => dest.ObjectType, opt => opt.MapFrom(src => Convert.ToString(src.ObjectType)));
            // Reports carry no parent, icon or subtype name, so those members are set to null
            // explicitly. Convert.ToString on a null string returns null, not an empty string.
            // ShowSchema and DisplayNameFilter come from shared helpers, typed here to the report
            // entity.
            CreateMap<Repository.EntityFrameworkModel.Models.Reports, BaseAssetModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ReportId))
                .ForMember(dest => dest.Name,
                    opt => opt.MapFrom(src => Convert.ToString(src.Name)))
                .ForMember(dest => dest.Title,
                    opt => opt.MapFrom(src => Convert.ToString(src.Title)))
                .ForMember(dest => dest.ShowSchema, opt => ShowSchemaHelper.MapShowSchemaFromBaseDatabaseObject<Repository.EntityFrameworkModel.Models.Reports>(opt))
                .ForMember(dest => dest.Schema, opt => opt.MapFrom(src => Convert.ToString(src.Schema)))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => Convert.ToString(src.ObjectType)))
                .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => Convert.ToString(src.Subtype)))
                .ForMember(dest => dest.SubTypeName, opt => opt.MapFrom(src => Convert.ToString(null as string)))
                .ForMember(dest => dest.ParentId, opt => opt.MapFrom(_ => null as int?))
                .ForMember(dest => dest.ParentType, opt => opt.MapFrom(src => Convert.ToString(null as string)))
                .ForMember(dest => dest.Status,
                    opt => opt.MapFrom(src => Convert.ToString(src.Status)))
                .ForMember(dest => dest.Source,
                    opt => opt.MapFrom(src => Convert.ToString(src.Source)))
                .ForMember(dest => dest.IconId,
                    opt => opt.MapFrom(_ => null as int?))
                .ForMember(dest => dest.DataSourceId, opt => opt.MapFrom(src => src.DatabaseId))
                .ForMember(dest => dest.DisplayNameFilter, opt => DisplayNameFilterHelper.MapDisplayNameFromBaseDatabaseObject<Repository.EntityFrameworkModel.Models.Reports>(opt));
            // Uses every base rule, including the null parent and icon, and adds only Definition,
            // copied as is.
            CreateMap<Repository.EntityFrameworkModel.Models.Reports, AssetWithDefinitionModel>()
                .IncludeBase<Repository.EntityFrameworkModel.Models.Reports, BaseAssetModel>()
                .ForMember(dest => dest.Definition, 
                    opt => opt.MapFrom(src => src.Definition));
            // Uses the same base rules as the map above, but fills Description from
            // DescriptionPlain.
            CreateMap<Repository.EntityFrameworkModel.Models.Reports, BaseAssetModelWithDescription>()
                .IncludeBase<Repository.EntityFrameworkModel.Models.Reports, BaseAssetModel>()
                .ForMember(dest => dest.Description, opt => 
                    opt.MapFrom(src => src.DescriptionPlain));
        }
    }
}
