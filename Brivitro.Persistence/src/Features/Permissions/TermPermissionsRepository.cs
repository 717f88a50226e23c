/*
 * Reads permission rows for glossary terms from database views through the repository context
 * inherited from BasePermissionsRepository. Each method composes a LINQ query and either passes it
 * to a base-class helper or runs it with ToListAsync. Four of the five methods limit rows to the
 * user id from the injected current-user service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Permissions;

internal class TermPermissionsRepository : BasePermissionsRepository, ITermPermissionsRepository
{
    /// <summary>
    /// The user id is read inside the query lambdas, so its value is taken when the query is built
    /// and translated.
    /// </summary>
    private readonly IBaseCurrentUserService currentUserService;

    public TermPermissionsRepository(
        CustomRepositoryContext customRepositoryContext,
        IBaseCurrentUserService currentUserService,
        IGlobalPermissionsRepository globalPermissionsRepository)
        : base(customRepositoryContext, globalPermissionsRepository)
    {
        this.currentUserService = currentUserService;
    }

    /// <summary>
    /// Looks up a single term for the current user and projects each row to PermissionObject before
    /// the base helper completes the result.
    /// </summary>
    public async Task<PermissionObject> GetTermPermissionsByCurrentUserIdAsync(int glossaryTermId)
    {
        var query = customRepositoryContext.PermissionsTermsFullV
            .Where(c => c.ObjectId == glossaryTermId && c.UserId == currentUserService.Id)
            .Select(GetPermissionObjectProjection())
            ;

        return await GetFullObjectPermissionsByUserId(query);
    }

    /// <summary>
    /// The termIds filter becomes an IN list in SQL, so an empty collection returns no rows.
    /// </summary>
    public async Task<IEnumerable<PermissionsObjectFullModel>> GetTermsPermissionsByCurrentUserIdAsync(IEnumerable<int> termIds)
    {
        var query = customRepositoryContext.PermissionsTermsFullV
            .Where(c => termIds.Contains(c.ObjectId) && c.UserId == currentUserService.Id)
            .Select(GetPermissionListItemProjection<PermissionsTermsFullV>())
            ;

        return await GetFullPermissionsByUserId(query);
    }

    /// <summary>
    /// The join keeps only permission rows whose term belongs to the given glossary, and it returns
    /// only the permission side of each pair.
    /// </summary>
    public async Task<IEnumerable<PermissionsObjectFullModel>> GetTermsPermissionsByCurrentUserIdAsync(int glossaryId)
    {
        var query = customRepositoryContext.PermissionsTermsFullV
            .Where(termPermission => termPermission.UserId == currentUserService.Id)
            .Join(
                customRepositoryContext.GlossaryTerms.Where(term => term.DatabaseId == glossaryId),
                perm => perm.ObjectId,
                term => term.TermId,
                (perm, term) => perm
            );

        return await GetFullPermissionsByUserId(query);
    }

    public async Task<IEnumerable<int>> GetTermsDocumentationViewByCurrentUserIdAsync(int glossaryId)
    {
        // Collects the current user's term ids in the glossary, then adds one -1 entry if the user
        // has any CachePermissionsRepository row. Union removes duplicates, so -1 appears at most
        // once. For example, ids 4 and 7 plus two cache rows give 4, 7, -1.
        var query = customRepositoryContext.PermissionsTermsV
            .Where(c => c.UserId == currentUserService.Id)
            .Where(c => customRepositoryContext.GlossaryTerms
                .Where(glossaryTerm => glossaryTerm.DatabaseId == glossaryId)
                .Select(glossaryTerm => glossaryTerm.TermId)
                .Contains(c.ObjectId))
            .Select(x => new IntResult()
            {
                Result = x.ObjectId
            })
            .Union(customRepositoryContext.CachePermissionsRepository
                .Where(x => x.UserId == currentUserService.Id)
                .Select(x => new IntResult()
                {
                    Result = -1
                }))
            .Select(x => x.Result)
            .ToListAsync();

        return await query;
    }

    /// <summary>
    /// This query has no user filter, so it returns the rows of every user on the term.
    /// </summary>
    public async Task<IEnumerable<PermissionObject>> GetTermPermissionsCollectionAsync(int glossaryTermId)
    {
        var query = customRepositoryContext.PermissionsTermsFullV
            .Where(t => t.ObjectId == glossaryTermId)
            .Select(GetPermissionObjectProjection())
            ;

        return await GetFullPermissions(query);
    }
}
