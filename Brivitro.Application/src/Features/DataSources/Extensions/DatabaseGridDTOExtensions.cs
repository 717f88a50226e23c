/*
 * Masks grid rows in place according to the caller's permissions, checking each row by its Id
 * against the given permission objects for documentation view and history view separately.
 */
using System.Collections.Generic;
using Brivitro.Application.Features.DataSources.Queries.GetDatabaseGrid;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Persistence.Common.Enums;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.DataSources.Extensions
{
    public static class DatabaseGridDTOExtensions
    {
        public static void HideUnpermittedProperties(this IList<DatabaseGridQueryDTO> databaseGridDtos, IEnumerable<PermissionsObjectFullModel> permissionsFullObjects)
        {
            foreach (DatabaseGridQueryDTO databaseGridDto in databaseGridDtos)
            {
                if (!PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.DocumentationView, permissionsFullObjects,
                        databaseGridDto.Id))
                {
                    // Without documentation access the description is replaced by a fixed notice
                    // and the badges are dropped, while the row itself stays in the list.
                    databaseGridDto.DescriptionPlain = "No permissions to view this content";
                    databaseGridDto.Badges = null;
                }

                if (!PermissionTools.IsPermittedToAction(RoleActionType.RoleAction.HistoryView, permissionsFullObjects,
                        databaseGridDto.Id))
                {
                    // History access governs only the import timestamp, so a row can lose this
                    // while keeping its description.
                    databaseGridDto.LastImported = null;
                }
            }
        }
    }
}
