using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Tools;
using Microsoft.EntityFrameworkCore;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services;

/// <summary>
/// The members of IGlossaryEntriesService and INameableObjectService that no other part of
/// GlossaryEntriesService holds: an entry's permitted actions (one entry, or many for the list
/// builder), its formatted description and its display name.
/// </summary>
public partial class GlossaryEntriesService
{
    public async Task<IEnumerable<RoleAction>> GetPermissions(int id)
    {
        var permissions = await permissionService.GetObjectPermissionsAsync(id);

        return permissions.GetValidActions();
    }

    /// <summary>
    /// Permitted actions per entry id, read in one query; an id without rights maps to an empty array.
    /// </summary>
    private async Task<IDictionary<int, RoleAction[]>> GetPermissions(IEnumerable<int> termIds)
    {
        var ids = termIds.Distinct().ToList();
        var permissionObjects = (await permissionService.GetObjectsFullPermissionsAsync(ids)).ToList();

        return ids.ToDictionary(id => id, id => PermissionTools.GetPermittedActions(id, permissionObjects));
    }

    // A missing entry gives a null description rather than an exception.
    public Task<DescriptionDTO> GetDescription(int objectId, CancellationToken ct = default)
        => GetDescriptionTextAsync(objectId, ct);

    /// <summary>
    /// Entries have a title only; it serves as both name and title. Throws when no entry has this id.
    /// </summary>
    public async Task<string> GetDisplayName(int id, string objectClass)
    {
        var term = await RepositoryContext.GlossaryTerms
            .Where(x => x.TermId == id)
            .Select(x => new { x.Title })
            .FirstOrDefaultAsync();

        return DisplayNameHelper.GetFeedbackLinkObjectDisplayName(objectClass, null, term.Title, term.Title, null, null, true);
    }
}
