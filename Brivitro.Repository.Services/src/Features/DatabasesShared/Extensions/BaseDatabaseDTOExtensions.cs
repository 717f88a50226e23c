/*
 * Projects Databases entities to BaseDatabaseDTOs through Select, creating a fresh
 * BaseDatabaseDTOMapper for each item.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Databases.Builders;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using Brivitro.Repository.Services.JoinDefinitions;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Repository.Services.Features.DatabasesShared.Extensions;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public static class BaseDatabaseDTOExtensions
{
    /// <summary>
    /// Each item's flags come from two permission checks keyed by its DatabaseId, source-connection
    /// view and documentation edit, passed as the mapper's fourth and fifth arguments.
    /// </summary>
    public static IEnumerable<BaseDatabaseDTO> SelectDTO(
        this IEnumerable<Databases> source,
        IEnumerable<CustomFields> customFieldsDefinitions,
        IEnumerable<PermissionsObjectFullModel> permissionObjects,
        DatabasesJoinsEnum.DatabasesJoins[] join = null)
    {
        // Select is deferred, so the mapping and permission checks run again each time the result
        // is enumerated.
        return source.Select(x => new BaseDatabaseDTOMapper().Map<BaseDatabaseDTO>(
            x,
            customFieldsDefinitions,
            join,
            PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.SourceConnectionView, permissionObjects, x.DatabaseId),
            PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.DocumentationEdit, permissionObjects, x.DatabaseId)));
    }

    /// <summary>
    /// Maps with only the entity, leaving definitions, joins and permission flags to the mapper's
    /// defaults.
    /// </summary>
    public static IEnumerable<BaseDatabaseDTO> SelectDTO(this IEnumerable<Databases> source)
    {
        return source.Select(x => new BaseDatabaseDTOMapper().Map<BaseDatabaseDTO>(x));
    }
}
