/*
 * Registers the AutoMapper map from the Databases entity to
 * GetSimpleDataSourcesWithPermissionsResponse, renaming the key and deriving a display name.
 */
using AutoMapper;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.DataSources.Queries.GetDatabases;
using Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSourcesWithPermissionsForDataQuality;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.DataSources.Profiles;

public class DataSourcesProfile : Profile
{
    public DataSourcesProfile()
    {
        CreateMap<Databases, GetSimpleDataSourcesWithPermissionsResponse>()
            .ForMember(dst => dst.Id,
                src => src.MapFrom(database => database.DatabaseId))
            .ForMember(dst => dst.DisplayName,
                src => src.MapFrom(database =>
                    database.Title != string.Empty ? database.Title : database.Name))
            .ForMember(dst => dst.Type,
                src => src.MapFrom(database => database.Type))
            .ForMember(dst => dst.Class,
                src => src.MapFrom(database => database.Class));
    }
}
