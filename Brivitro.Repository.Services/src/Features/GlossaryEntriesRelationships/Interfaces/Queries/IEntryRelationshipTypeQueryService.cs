/*
 * Declares composable queries for relationship types, all or by id; the by-id read still returns a
 * query, not an entity.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces.Queries;

public interface IEntryRelationshipTypeQueryService
{
    IQueryable<GlossaryTermRelationshipTypes> GetAll();
    IQueryable<GlossaryTermRelationshipTypes> GetById(int id);
}
