/*
 * Deletes glossary entry relationships in bulk for one term id, with a required cancellation
 * token.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.GlossaryEntryRelationships;

public interface IGlossaryEntryRelationshipsRepository
{
    Task BulkDelete(int termId, CancellationToken cancellationToken);
}
