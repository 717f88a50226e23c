/*
 * Declares data access for glossary entries, which are stored as GlossaryTerms entities, on top of
 * the shared asset repository. Entries are addressed by integer id. Reads return public response
 * models for areas, domains, linked objects and custom fields, or GlossaryTerms entities. Writes
 * add, attach, store custom fields, bulk-delete and update a parent entry. Every member that takes
 * a cancellation token lets callers omit it.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.GlossaryEntries;

public interface IGlossaryEntriesRepository : IAssetRepository
{
    /// <summary>
    /// Returns a GlossaryTerms entity rather than nothing, so callers get an entity back from the
    /// add.
    /// </summary>
    Task<GlossaryTerms> AddAsync(GlossaryTerms glossaryTerm, CancellationToken cancellationToken = default);
    /// <summary>
    /// Synchronous, takes a GlossaryTerms entity and returns nothing.
    /// </summary>
    void Attach(GlossaryTerms domain);
    Task<IEnumerable<SimpleAreaResponse>> GetAreasByIdAsync(int glossaryEntryId, CancellationToken cancellationToken = default);
    Task<IEnumerable<SimpleDomainResponse>> GetDomainsByIdAsync(int glossaryEntryId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Linked objects are shaped by LinkedObjectsQueryParameters as well as the entry id.
    /// </summary>
    Task<IEnumerable<LinkedObjectResponse>> GetLinkedObjectsAsync(int glossaryEntryId, LinkedObjectsQueryParameters queryParameters, CancellationToken cancellationToken = default);
    Task<CustomFieldCollection> GetCustomFieldsAsync(int glossaryEntryId, CancellationToken cancellationToken = default);
    Task<bool> ExistsAsync(int glossaryEntryId, CancellationToken cancellationToken = default);
    Task PutCustomFieldsAsync(int glossaryEntryId, IReadOnlyList<CustomFieldInfo> customFieldInfos, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a concrete List&lt;int&gt; of workflow status ids, not any enumerable.
    /// </summary>
    Task<IEnumerable<GlossaryTerms>> GetByWorkflowStatusIds(List<int> workflowStatusIds, CancellationToken cancellationToken = default);
    /// <summary>
    /// Fetches one GlossaryTerms entity by term id, named for also carrying its type, parent and
    /// database.
    /// </summary>
    Task<GlossaryTerms> GetWithTypeParentAndDatabaseByIdAsync(int termId, CancellationToken cancellationToken = default);
    Task BulkDeleteTerms(IEnumerable<int> termIds, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes only the term id; any other input must come from the implementation.
    /// </summary>
    Task UpdateParentEntry(int termId, CancellationToken cancellationToken = default);
}
