/*
 * Offers an existence check for a glossary entry type id and the list of all types as
 * GlossaryEntryTypeResponse models.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.GlossaryEntryTypes;

public interface IGlossaryEntryTypesRepository
{
    Task<bool> ExistsAsync(int typeId, CancellationToken cancellationToken = default);
    Task<IEnumerable<GlossaryEntryTypeResponse>> GetTypes(CancellationToken cancellationToken = default);
}
