/*
 * Declares data access for glossary term types. Create returns an int. Lookups by id, name or list
 * name return entities, queries or term-count projections. Data-grid reads take a Sieve model.
 * Patch and remove take an entity the caller has already loaded, not an id. GetTermsWithCounts
 * returns ObjectLinkDTO rows for a glossary id.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Sieve.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.GlossaryEntryType.Interfaces
{
    public interface IGlossaryTermTypesRepository
    {
        Task<int> AddAsync(GlossaryTermTypeCreateDTO glossaryTermTypeCreateDTO, CancellationToken cancellationToken);
        /// <summary>
        /// Returns an IQueryable rather than a loaded entity, so a caller can add includes or
        /// projections before the query runs.
        /// </summary>
        IQueryable<GlossaryTermTypes> GetTypeById(int typeId);
        /// <summary>
        /// Returns the type with its term count, which is the shape the validator's delete and
        /// patch checks take.
        /// </summary>
        Task<GlossaryTermTypeWithTermCount> GetGlossaryEntryTypeWithTermsCountByIdAsync(int id, CancellationToken cancellationToken);
        Task<int> GetGlossaryEntryTypesCountAsync(CancellationToken cancellationToken);
        Task<GlossaryTermTypes> FirstOrDefaultByNameAsync(string name, CancellationToken cancellationToken);
        Task<GlossaryTermTypes> FirstOrDefaultByListNameAsync(string listName, CancellationToken cancellationToken);
        /// <summary>
        /// The list and GetTypesWithTermCountDataGridCount both take a SieveModel; pass the same
        /// model to both so the rows and the total describe one filtered set.
        /// </summary>
        Task<List<GlossaryTermTypeWithTermCount>> GetTypesWithTermCountDataGridAsync(SieveModel sieveModel, CancellationToken cancellationToken);
        Task<int> GetTypesWithTermCountDataGridCount(SieveModel sieveModel, CancellationToken cancellationToken);
        /// <summary>
        /// Takes the entity as well as the patch DTO, so the caller must fetch it first, for
        /// example by id or name.
        /// </summary>
        Task PatchAsync(GlossaryTermTypes glossaryTermTypes, GlossaryTermTypePatchDTO glossaryEntryTypePatchDTO, CancellationToken cancellationToken);
        Task RemoveAsync(GlossaryTermTypes glossaryTerm, CancellationToken cancellationToken);
        Task<List<GlossaryTermTypes>> GetOrderedTypesAsync(CancellationToken ct = default);
        Task<List<ObjectLinkDTO>> GetTermsWithCounts(int glossaryId, CancellationToken cancellationToken);
    }
}
