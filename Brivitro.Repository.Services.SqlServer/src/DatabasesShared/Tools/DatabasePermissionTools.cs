/*
 * Blanks the parts of database and glossary DTOs that the caller's permissions don't cover,
 * editing the list items in place rather than removing them. An id of -1 in either permission set
 * means global access and skips clearing. Glossaries lacking permission lose their description,
 * metadata and badges, and their custom fields keep their definitions but lose their values.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using Brivitro.Repository.Services.Features.Glossaries.DTO;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Application.Features.Permissions.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Tools
{
    public static class DatabasePermissionTools
    {
        public static void ClearRestrictedDatabasesData(IEnumerable<PermissionsObjectFullModel> permissions, List<BaseDatabaseDTO> objects)
        {
            // An entry with object id -1 means global access; users holding both DocumentationView
            // and SourceConnectionView globally get every database unchanged, so the loop is skipped.
            bool globalDocumentationView = permissions.HasRoleAction(-1, RoleActionType.RoleAction.DocumentationView);
            if (globalDocumentationView && permissions.HasRoleAction(-1, RoleActionType.RoleAction.SourceConnectionView))
                return;

            foreach (var database in objects)
            {
                // Global DocumentationView skips the per-database lookup. SourceConnectionView is
                // still checked for each database, so a user with only global DocumentationView
                // and no rights on database 5 loses just that database's connection data.
                if (!globalDocumentationView && !permissions.HasRoleAction(database.Id, RoleActionType.RoleAction.DocumentationView))
                    database.ClearDocumentationViewData();

                if (!permissions.HasRoleAction(database.Id, RoleActionType.RoleAction.SourceConnectionView))
                    database.ClearSourceConnectionData();
            }
        }

        public static void ClearRestrictedDatabasesData(IEnumerable<IntResult> permissions, List<GlossaryDTO> objects)
        {
            // Permissions here are plain ids. With ids {3, 7}, glossary 4 is cleared while
            // glossaries 3 and 7 stay intact.
            if (permissions.Any(x => x.Result == -1))
                return;

            foreach (var glossary in objects)
                if (!permissions.Any(y => y.Result == glossary.Id))
                    ClearGlossaryDTOData(glossary);
        }

        private static void ClearGlossaryDTOData(GlossaryDTO glossary)
        {
            glossary.Description = GetEmptyDescription();
            // Marks the blanked glossary as view-only.
            glossary.IsViewableOnly = true;
            glossary.Metadata = null;
            glossary.CustomFields = GetCleanedCustomFields(glossary.CustomFields);
            glossary.BadgeDefinitions = null;
        }

        private static DescriptionDTO GetEmptyDescription()
        {
            return new DescriptionDTO(string.Empty, string.Empty, string.Empty);
        }

        private static CustomFieldDTO[] GetCleanedCustomFields(CustomFieldDTO[] customFields)
        {
            // New DTOs keep each field's definition so the field still appears, with an empty
            // value list; the input must not be null, as Select throws on null.
            return customFields.Select(x => new CustomFieldDTO
            {
                CustomFieldDefinitionId = x.CustomFieldDefinitionId,
                Definition = x.Definition,
                Value = Enumerable.Empty<string>()
            }).ToArray();
        }
    }
}
