/*
 * Handles permissions for glossary terms through the unit of work's term permissions repository.
 * Terms can be addressed either by a list of term ids or by their glossary id, and both return the
 * current user's full permission models. A separate query returns ids by glossary for
 * documentation viewing by the current user. Single-term lookups back the base class's checks, and
 * the permitted-users query filters a term's permission collection by role actions.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Permissions.Services.Assets;

public class GlossaryEntriesPermissionService : BaseObjectPermissionService, IGlossaryEntriesPermissionService
{
    public GlossaryEntriesPermissionService(IUnitOfWork unitOfWork)
        : base(unitOfWork) { }

    public Task<IEnumerable<int>> GetObjectsDocumentationViewPermissionsAsync(int glossaryId)
    {
        // No guard here: any glossaryId, including 0, goes straight to the repository.
        return this.unitOfWork.TermPermissionsRepository
            .GetTermsDocumentationViewByCurrentUserIdAsync(glossaryId);
    }

    public override Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> termIds)
    {
        if (termIds == null || !termIds.Any())
        {
            return Task.FromResult(Enumerable.Empty<PermissionsObjectFullModel>());
        }

        return this.unitOfWork.TermPermissionsRepository
            .GetTermsPermissionsByCurrentUserIdAsync(termIds);
    }

    public Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsByGlossaryAsync(int glossaryId)
    {
        // A glossary id of 0 is treated as no glossary and returns an empty result without a
        // query.
        if (glossaryId == 0)
        {
            return Task.FromResult(Enumerable.Empty<PermissionsObjectFullModel>());
        }

        // This has the same repository method name as the id-list overload above, and the int
        // argument selects this one.
        return this.unitOfWork.TermPermissionsRepository
            .GetTermsPermissionsByCurrentUserIdAsync(glossaryId);
    }

    public override async Task<IPermissionsFull> GetObjectPermissionsAsync(int glossaryTermId) =>
        await this.unitOfWork.TermPermissionsRepository
        .GetTermPermissionsByCurrentUserIdAsync(glossaryTermId);

    public async Task<IEnumerable<int>> GetPermittedUsersAsync(int glossaryTermId, params RoleActionType.RoleAction[] roleActions)
    {
        IEnumerable<IPermissionsFull> permissions = await this.unitOfWork.TermPermissionsRepository
            .GetTermPermissionsCollectionAsync(glossaryTermId);
        return permissions.GetValidUsers(roleActions);
    }
}
