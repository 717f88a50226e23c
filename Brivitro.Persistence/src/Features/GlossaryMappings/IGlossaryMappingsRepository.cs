/*
 * Writes glossary mapping entities, either adding a batch or deleting in bulk by term id.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.GlossaryMappings;

public interface IGlossaryMappingsRepository
{
    /// <summary>
    /// Fully qualified because inside this namespace GlossaryMappings resolves to the enclosing
    /// namespace, not the entity type.
    /// </summary>
    Task AddRangeAsync(IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.GlossaryMappings> glossaryMappings, CancellationToken cancellationToken = default);
    Task BulkDelete(int termId, CancellationToken cancellationToken = default);
}
