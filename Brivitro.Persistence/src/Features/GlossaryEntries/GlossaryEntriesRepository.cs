/*
 * Stores and reads glossary terms through an Entity Framework context and shapes them into
 * response models with AutoMapper projections. Lookups by id filter the `GlossaryTerms` set or the
 * link sets (domain links, area links, glossary mappings) and project the rows to response types
 * inside the query. Linked objects of five kinds are combined into one query before filtering,
 * sorting and paging are applied. Writes either stay in the change tracker for the caller to save
 * or are saved here: custom fields and parent workflow updates call `SaveChangesAsync`, and bulk
 * delete runs straight in the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Sieve;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Repository.EntityFrameworkModel.Constants;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;
using Brivitro.Shared.Tools.Extensions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;

namespace Brivitro.Persistence.Features.GlossaryEntries;

/// <summary>
/// Some methods here save their own changes and others only track them, so callers must know which
/// kind they call before mixing them in one unit of work.
/// </summary>
class GlossaryEntriesRepository : IGlossaryEntriesRepository
{
    private readonly CustomRepositoryContext _repositoryContext;
    private readonly IMapper _mapper;
    private readonly ISieveProcessor _sieveProcessor;
    private readonly IGlossaryEntriesQueryProvider _glossaryEntriesQueryProvider;
    /// <summary>
    /// Used only to stamp the user id on parent entries restaged by `UpdateParentEntry`.
    /// </summary>
    private readonly IBaseCurrentUserService _currentUserService;

    public GlossaryEntriesRepository(CustomRepositoryContext customRepositoryContext, IMapper mapper,
        ISieveProcessor sieveProcessor,
        IGlossaryEntriesQueryProvider glossaryEntriesQueryProvider,
        IBaseCurrentUserService baseCurrentUserService)
    {
        _repositoryContext = customRepositoryContext;
        _mapper = mapper;
        _sieveProcessor = sieveProcessor;
        _glossaryEntriesQueryProvider = glossaryEntriesQueryProvider;
        _currentUserService = baseCurrentUserService;
    }

    /// <summary>
    /// Only starts tracking the new term as Added; nothing reaches the database until the context
    /// is saved elsewhere.
    /// </summary>
    public async Task<GlossaryTerms> AddAsync(GlossaryTerms glossaryTerm,
        CancellationToken cancellationToken = default)
    {
        await _repositoryContext.GlossaryTerms.AddAsync(glossaryTerm, cancellationToken);
        return glossaryTerm;
    }

    /// <summary>
    /// Tracks an existing term as Unchanged, so later property changes on it are saved as an update
    /// without loading it first.
    /// </summary>
    public void Attach(GlossaryTerms glossaryEntry)
    {
        _repositoryContext.GlossaryTerms.Attach(glossaryEntry);
    }

    /// <summary>
    /// Awaits the provider to build the filtered, projected query and then awaits its first row; a
    /// missing id yields the default of `TResult`, such as null.
    /// </summary>
    public async Task<TResult> ProjectToFirstOrDefaultAsync<TResult>(int glossaryEntryId,
        CancellationToken cancellationToken = default)
    {
        return await (await _glossaryEntriesQueryProvider.GetProjectedBaseQueryAsync<TResult>(glossaryEntry =>
            (glossaryEntry.TermId == glossaryEntryId), cancellationToken)).FirstOrDefaultAsync(cancellationToken);
    }

    /// <summary>
    /// Same lookup as above, but the provider builds its query synchronously, so the task is
    /// returned without awaiting here.
    /// </summary>
    public Task<TResult> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int glossaryEntryId,
        CancellationToken cancellationToken = default)
    {
        return _glossaryEntriesQueryProvider.GetBaseQueryWithoutPermissions<TResult>(glossaryEntry => (glossaryEntry.TermId == glossaryEntryId)).FirstOrDefaultAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleDomainResponse>> GetDomainsByIdAsync(int glossaryEntryId,
        CancellationToken cancellationToken = default)
    {
        // The type string limits links to terms, so a domain linked to another object kind that
        // shares the numeric id is not returned.
        TermObjectTypeSupportShared termSupport = new();
        return await _repositoryContext.DomainLinks
            .Where(domainLink =>
                domainLink.ObjectId == glossaryEntryId && domainLink.ObjectType == termSupport.TypeString)
            .ProjectTo<SimpleDomainResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<SimpleAreaResponse>> GetAreasByIdAsync(int glossaryEntryId,
        CancellationToken cancellationToken = default)
    {
        TermObjectTypeSupportShared termSupport = new();
        return await _repositoryContext.AreaLinks.Where(areaLink =>
                areaLink.ObjectId == glossaryEntryId && areaLink.ObjectType == termSupport.TypeString)
            .ProjectTo<SimpleAreaResponse>(_mapper.ConfigurationProvider)
            .ToListAsync(cancellationToken);
    }

    public async Task<IEnumerable<LinkedObjectResponse>> GetLinkedObjectsAsync(int glossaryEntryId,
        LinkedObjectsQueryParameters queryParameters,
        CancellationToken cancellationToken = default)
    {
        // Each part is already projected to `LinkedObjectResponse`, so the five queries can be
        // combined with `Union`, which also drops rows that are equal in every projected field.
        IQueryable<LinkedObjectResponse> unionQuery = GetLinkedTables(glossaryEntryId)
            .Union(GetLinkedProcedures(glossaryEntryId))
            .Union(GetLinkedReports(glossaryEntryId))
            .Union(GetLinkedColumns(glossaryEntryId))
            .Union(GetLinkedParameters(glossaryEntryId));

        // Sieve runs after the union, so its filters, sorting and paging apply to the combined
        // list rather than to each object kind separately.
        return await _sieveProcessor
            .Apply(queryParameters, unionQuery)
            .ToListAsync(cancellationToken);
    }

    public Task<bool> ExistsAsync(int glossaryEntryId,
        CancellationToken cancellationToken = default)
    {
        return _repositoryContext.GlossaryTerms.AnyAsync(glossaryEntry =>
            glossaryEntry.TermId == glossaryEntryId, cancellationToken);
    }

    public async Task<CustomFieldCollection> GetCustomFieldsAsync(int glossaryEntryId,
        CancellationToken cancellationToken = default)
    {
        // Loads the tracked term entity and wraps its `Fields` value into a
        // `CustomFieldCollection`.
        return CustomFieldCollection.From((await _repositoryContext.GlossaryTerms.FirstOrDefaultAsync(
            glossaryEntry =>
                glossaryEntry.TermId == glossaryEntryId, cancellationToken)).Fields);
    }

    public async Task PutCustomFieldsAsync(int glossaryEntryId, IReadOnlyList<CustomFieldInfo> customFieldInfos,
        CancellationToken cancellationToken = default)
    {
        GlossaryTerms glossaryEntry = await _repositoryContext.GlossaryTerms.FirstOrDefaultAsync(glossaryEntry =>
            glossaryEntry.TermId == glossaryEntryId, cancellationToken);
        // Each field name is matched to a property of `GlossaryTerms` by uppercasing its first
        // letter, so a name "field1" sets property `Field1`; values are trimmed and a null value
        // stays null.
        foreach (CustomFieldInfo customFieldInfo in customFieldInfos)
        {
            typeof(GlossaryTerms).GetProperty(customFieldInfo.Name.FirstLetterToUpper())
                .SetValue(glossaryEntry, customFieldInfo.Value?.Trim());
        }

        // One save covers every field set in the loop.
        await _repositoryContext.SaveChangesAsync(cancellationToken);
    }

    public async Task<IEnumerable<GlossaryTerms>> GetByWorkflowStatusIds(List<int> workflowStatusIds, CancellationToken cancellationToken = default)
    {
        // `Contains` on the list becomes an IN filter; an empty list matches no terms.
        return await _repositoryContext.GlossaryTerms
            .Where(term => workflowStatusIds.Contains(term.WorkflowStatusId))
            .ToListAsync(cancellationToken);
    }

    public async Task BulkDeleteTerms(IEnumerable<int> termIds, CancellationToken cancellationToken = default)
    {
        // `ExecuteDeleteAsync` deletes in the database at once, without the change tracker or
        // `SaveChangesAsync`, so terms already tracked in this context are not marked deleted.
        await _repositoryContext.GlossaryTerms.Where(term => termIds.Contains(term.TermId))
            .ExecuteDeleteAsync(cancellationToken);
    }

    public async Task UpdateParentEntry(int glossaryEntryId, CancellationToken cancellationToken = default)
    {
        // Walks up the ancestor chain starting from the given entry's parent; a null parent id
        // means there is nothing to do.
        int? parentId = await _repositoryContext.GlossaryTerms
            .Where(glossaryTerm => glossaryTerm.TermId == glossaryEntryId).Select(glossaryTerm => glossaryTerm.ParentId)
            .FirstOrDefaultAsync(cancellationToken);
        // A parent is restaged only while none of its children, the starting entry included, has a
        // workflow status above Published. Example: entry 7 has parent 3 and grandparent 1; if no
        // child of 3 is above Published, 3 becomes Staged and the check repeats for 1, and the
        // walk stops at the first parent that has such a child or at a root.
        while (parentId != null &&
               await _repositoryContext.GlossaryTerms.Where(glossaryTerm => glossaryTerm.ParentId == parentId)
                   .Where(glossaryTerm => glossaryTerm.WorkflowStatusId > WorkflowStatusConstants.Published)
                   .CountAsync(cancellationToken) == 0)
        {
            GlossaryTerms parentEntry = await _repositoryContext.GlossaryTerms
                .FirstOrDefaultAsync(term => term.TermId == parentId, cancellationToken);
            // Each change sets the status, the changing user and a UTC timestamp, and clears the
            // note, so the record reflects this automatic change.
            parentEntry.WorkflowStatusId = WorkflowStatusConstants.Staged;
            parentEntry.WorkflowStatusChangedByUserId = _currentUserService.Id;
            // The navigation is cleared so that the user id set just above alone names the
            // changing user.
            parentEntry.WorkflowStatusChangedByUser = null;
            parentEntry.WorkflowStatusChangeDate = DateTime.UtcNow;
            parentEntry.WorkflowStatusChangeNote = null;
            // Saving inside the loop writes each ancestor as soon as it is restaged, before the
            // next level is read.
            await _repositoryContext.SaveChangesAsync(cancellationToken);
            parentId = await _repositoryContext.GlossaryTerms
                .Where(glossaryTerm => glossaryTerm.TermId == parentId).Select(glossaryTerm => glossaryTerm.ParentId)
                .FirstOrDefaultAsync(cancellationToken);
        }
    }

    private IQueryable<LinkedObjectResponse> GetLinkedTables(int glossaryEntryId)
    {
        // Tables, reports and procedures match a mapping by their own id and their row's
        // `ObjectType`, so each row is checked against its stored kind.
        return _repositoryContext.Tables.Where(table =>
                _repositoryContext.GlossaryMappings.Any(link => link.TermId == glossaryEntryId &&
                                                                     link.ObjectId == table.TableId &&
                                                                     link.ObjectType == table.ObjectType))
            .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
    }

    private IQueryable<LinkedObjectResponse> GetLinkedReports(int glossaryEntryId)
    {
        return _repositoryContext.Reports.Where(report =>
                _repositoryContext.GlossaryMappings.Any(link => link.TermId == glossaryEntryId &&
                                                                     link.ObjectId == report.ReportId &&
                                                                     link.ObjectType == report.ObjectType))
            .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
    }

    private IQueryable<LinkedObjectResponse> GetLinkedProcedures(int glossaryEntryId)
    {
        return _repositoryContext.Procedures.Where(procedure =>
                _repositoryContext.GlossaryMappings.Any(link => link.TermId == glossaryEntryId &&
                                                                     link.ObjectId == procedure.ProcedureId &&
                                                                     link.ObjectType == procedure.ObjectType))
            .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
    }

    private IQueryable<LinkedObjectResponse> GetLinkedColumns(int glossaryEntryId)
    {
        // Columns are matched through the mapping's element fields rather than its object fields,
        // using the fixed column type string.
        string type = Brivitro.Shared.Enums.SharedObjectTypeEnum.TypeToString(Brivitro.Shared.Enums.SharedObjectTypeEnum
            .ObjectType.Column);
        return _repositoryContext.Columns.Where(column =>
                _repositoryContext.GlossaryMappings.Any(link => link.TermId == glossaryEntryId &&
                                                                     link.ElementId == column.ColumnId &&
                                                                     link.ElementType == type))
            .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
    }

    private IQueryable<LinkedObjectResponse> GetLinkedParameters(int glossaryEntryId)
    {
        // Parameters match the same way as columns, on `ElementId` and `ElementType` with the
        // parameter type string.
        string type = Brivitro.Shared.Enums.SharedObjectTypeEnum.TypeToString(Brivitro.Shared.Enums.SharedObjectTypeEnum
            .ObjectType.Parameter);
        return _repositoryContext.Parameters.Where(parameter =>
                _repositoryContext.GlossaryMappings.Any(link => link.TermId == glossaryEntryId &&
                                                                     link.ElementId == parameter.ParameterId &&
                                                                     link.ElementType == type))
            .ProjectTo<LinkedObjectResponse>(_mapper.ConfigurationProvider);
    }

    public async Task<GlossaryTerms> GetWithTypeParentAndDatabaseByIdAsync(int termId, CancellationToken cancellationToken = default)
    {
        // Eagerly loads the term's type, its parent together with the parent's type, and its
        // database in one query; returns null when the id is not found.
        return await _repositoryContext.GlossaryTerms
            .Include(t => t.Type)
            .Include(t => t.Parent).ThenInclude(t => t.Type)
            .Include(t => t.Database)
            .Where(t => t.TermId == termId)
            .FirstOrDefaultAsync(cancellationToken);
    }
}
