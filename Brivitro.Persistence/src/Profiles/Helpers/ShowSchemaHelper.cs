using AutoMapper;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Persistence.Profiles.Helpers;

/// <summary>
/// Whether an object's name is shown with its schema: the database's override when set, else the database's
/// own setting.
/// </summary>
public static class ShowSchemaHelper
{
    public static void MapShowSchemaFromBaseDatabaseObject<TSource>(IMemberConfigurationExpression<TSource, BaseAssetModel, bool> opt)
        where TSource : BaseDatabaseObject
        => opt.MapFrom(src => src.Database.ShowSchemaOverride ?? src.Database.ShowSchema);
}
