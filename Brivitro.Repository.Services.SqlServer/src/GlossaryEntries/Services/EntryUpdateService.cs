/*
 * Changes an entry's type or its place in the glossary tree by attaching key-only stub entities
 * and setting just the columns to change, so no full rows are loaded. UpdateParent validates the
 * move, gathers every descendant, and moves the entry and all descendants to the target glossary
 * in one save. The descendant lookup queries the entry's current glossary twice, once for id and
 * parent pairs and once for the ids the user may edit, then walks the tree in memory.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Settings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services;

public class EntryUpdateService : BaseService, IEntryUpdateService
{
    private readonly IEntryValidationService entryValidationservice;
    private readonly ICurrentUserService currentUserService;
    private readonly IUnitOfWork unitOfWork;

    public EntryUpdateService(RepositoryDbContext repositoryContext, IEntryValidationService entryUpdateValidationService,
        ICurrentUserService currentUserService, IUnitOfWork unitOfWork) : base(repositoryContext)
    {
        entryValidationservice = entryUpdateValidationService;
        this.currentUserService = currentUserService;
        this.unitOfWork = unitOfWork;
    }

    public async Task UpdateType(int entryId, int typeId)
    {
        await entryValidationservice.ValidateType(typeId);
        var entry = new GlossaryTerms() { TermId = entryId };
        // Attaching a stub marks it unchanged, so the TypeId assignment after it is the only
        // change the tracker records.
        RepositoryContext.GlossaryTerms.Attach(entry);

        entry.TypeId = typeId;

        await RepositoryContext.SaveChangesAsync();
    }

    public async Task UpdateParent(int entryId, int? parentId, int glossaryId)
    {
        await entryValidationservice.ValidateParent(entryId, parentId, glossaryId);
        var entry = new GlossaryTerms() { TermId = entryId };
        RepositoryContext.GlossaryTerms.Attach(entry);

        // Runs before anything is saved, so the queries still see the entry's old glossary.
        var children = await GetChildren(entryId);
        // The projected stubs hold only TermId and ParentId and are not tracked, so after
        // attaching, DatabaseId is the only column saved for them.
        RepositoryContext.GlossaryTerms.AttachRange(children);
        foreach (var child in children)
        {
            child.DatabaseId = glossaryId;
        }

        entry.ParentId = parentId;
        // The stub's ParentId already starts as null. Without this flag, a move to the top level
        // with a null parentId would not be seen as a change and would not be written.
        RepositoryContext.Entry(entry).Property(x => x.ParentId).IsModified = true;

        entry.DatabaseId = glossaryId;

        await RepositoryContext.SaveChangesAsync();
    }

    private async Task<IEnumerable<GlossaryTerms>> GetChildren(int termId, CancellationToken cancellationToken = default)
    {
        var globalPermissions = await unitOfWork.GlobalPermissionsRepository.GetByCurrentUserAsync(cancellationToken); 
        // Left as an unexecuted query so it becomes a subquery inside both queries below.
        var termDatabaseIdSubquery = RepositoryContext.GlossaryTerms.Where(term => term.TermId == termId)
            .Select(term => term.DatabaseId);
        // The whole tree is walked, and the entry is not moved when any descendant is one the
        // current user may not edit.
        var allTermsInGlossary = await RepositoryContext.GlossaryTerms.Where(term => termDatabaseIdSubquery.Contains(term.DatabaseId))
            .Select(term => new GlossaryTerms { TermId = term.TermId, ParentId = term.ParentId }).ToListAsync(cancellationToken);
        var editableTermIds = await RepositoryContext.GlossaryTerms.Where(term => termDatabaseIdSubquery.Contains(term.DatabaseId)).FilterByDocumentationEdit(RepositoryContext, currentUserService, globalPermissions)
            .Select(term => term.TermId).ToListAsync(cancellationToken);
        // Example: entry 1 has children 2 and 3, and 4 sits under 2. The result is [2, 3, 4].
        var children = GetChildren(termId, allTermsInGlossary).ToList();
        if (children.Any(child => !editableTermIds.Contains(child.TermId)))
        {
            throw new BrivitroForbiddenException("The entry has descendants that the current user cannot edit.");
        }
        return children;
    }

    private IEnumerable<GlossaryTerms> GetChildren(int termId, IEnumerable<GlossaryTerms> allTermsInGlossary)
    {
        // Direct children come first, followed by each child's own descendants found recursively.
        // Nothing runs until the caller enumerates the result.
        IEnumerable<GlossaryTerms> directChildTerms = allTermsInGlossary.Where(term => term.ParentId == termId);
        return directChildTerms.Concat(directChildTerms.SelectMany(childTerm =>
        {
            return GetChildren(childTerm.TermId, allTermsInGlossary);
        }));
    }
}
