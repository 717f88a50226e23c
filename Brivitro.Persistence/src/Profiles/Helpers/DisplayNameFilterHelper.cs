using AutoMapper;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Persistence.Profiles.Helpers;

/// <summary>
/// The text that lists are filtered and sorted by: the name (with its schema where the database shows schemas),
/// followed by the title in brackets when there is one. Written as expressions, so it is computed in the query.
/// </summary>
public static class DisplayNameFilterHelper
{
    public static void MapDisplayNameFromBaseDatabaseObject<TSource>(IMemberConfigurationExpression<TSource, BaseAssetModel, string> opt)
        where TSource : BaseDatabaseObject
        => opt.MapFrom(src =>
            ((src.Database.ShowSchemaOverride ?? src.Database.ShowSchema) && src.Schema != null && src.Schema != ""
                ? src.Schema + "." + src.Name
                : src.Name)
            + (src.Title != null && src.Title != "" ? " (" + src.Title + ")" : ""));

    /// <summary>
    /// A data source is known by its title, or by its name when it has none.
    /// </summary>
    public static void MapDisplayNameFromDatabase(IMemberConfigurationExpression<Databases, BaseAssetModel, string> opt)
        => opt.MapFrom(src => src.Title != null && src.Title != "" ? src.Title : src.Name);

    public static void MapDisplayNameFromLookup(IMemberConfigurationExpression<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, BaseAssetModel, string> opt)
        => opt.MapFrom(src => src.Name + (src.Title != null && src.Title != "" ? " (" + src.Title + ")" : ""));

    /// <summary>
    /// A column keeps the filter text stored with it; without one, its name with the title in brackets.
    /// </summary>
    public static void MapDisplayNameFromColumn<TDestination, TMember>(
        this IMemberConfigurationExpression<Brivitro.Repository.EntityFrameworkModel.Models.Columns, TDestination, TMember> opt)
        => opt.MapFrom(src => src.DisplayNameFilter != null && src.DisplayNameFilter != ""
            ? src.DisplayNameFilter
            : src.Name + (src.Title != null && src.Title != "" ? " (" + src.Title + ")" : ""));

    /// <summary>
    /// A glossary term is known by its title.
    /// </summary>
    public static void MapDisplayNameFromGlossaryTerm<TDestination, TMember>(
        this IMemberConfigurationExpression<GlossaryTerms, TDestination, TMember> opt)
        => opt.MapFrom(src => src.Title);
}
