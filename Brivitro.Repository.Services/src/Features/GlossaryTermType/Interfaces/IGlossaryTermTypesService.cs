/*
 * Service contract for glossary term types, written in DTOs rather than entities. Create returns
 * an int. The data-grid read wraps its rows in a CollectionDTO and has a matching count method
 * that takes a SieveModel. GetGlossaryEntryTypeDTOs returns the types without any grid parameters.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.GlossaryEntryType.DTO;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.GlossaryTermType.Interfaces
{
    public interface IGlossaryTermTypesService
    {
        Task<int> CreateGlossaryTermTypeAsync(GlossaryTermTypeCreateDTO glossaryTermTypereateDTO, CancellationToken cancellationToken);
        Task<CollectionDTO<GlossaryTermTypeWithTermCountDTO>> GetTypesWithTermCountDTOsDataGridAsync(SieveModel sieveModel, CancellationToken cancellationToken);
        Task<int> GetTypesWithTermCountDataGridCount(SieveModel sieveModel, CancellationToken cancellationToken);
        Task<IEnumerable<GlossaryTermTypeDTO>> GetGlossaryEntryTypeDTOs(CancellationToken cancellationToken);
        Task PatchGlossaryTermTypeAsync(GlossaryTermTypePatchDTO glossaryTermTypePatchDTO, CancellationToken cancellationToken);
        /// <summary>
        /// Addressed by id alone, whereas the repository's RemoveAsync needs the entity itself.
        /// </summary>
        Task DeleteGlossaryTermTypeAsync(int id, CancellationToken cancellationToken);
    }
}
