/*
 * Declares a synchronous query for relationships that match source, destination and type ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces.Queries;

public interface IEntryRelationshipQueryService
{
    IQueryable<GlossaryTermRelationships> Get(int sourceId, int destinationId, int typeId);
}
