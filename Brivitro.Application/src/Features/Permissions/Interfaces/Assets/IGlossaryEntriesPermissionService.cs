/*
 * Extends object permissions for glossary entries with lookups scoped to one glossary: the
 * permitted entry ids for documentation view, and the full permission models.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

public interface IGlossaryEntriesPermissionService : IObjectPermissionService
{
    Task<IEnumerable<int>> GetObjectsDocumentationViewPermissionsAsync(int glossaryId);

    Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsByGlossaryAsync(int glossaryId);
}
