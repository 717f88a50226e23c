/*
 * Builds an unexecuted query for relationship rows that match an exact source, destination and
 * type. Direction counts, so (1, 2, t) does not match a row stored as (2, 1, t). Callers finish
 * the query themselves, for example with AnyAsync in the validator.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntriesRelationships.Services.Queries
{
    public class EntryRelationshipQueryService : BaseService, IEntryRelationshipQueryService
    {
        public EntryRelationshipQueryService(RepositoryDbContext repositoryContext)
            : base(repositoryContext)
        {
        }

        public IQueryable<GlossaryTermRelationships> Get(int sourceId, int destinationId, int typeId)
        {
            return RepositoryContext.GlossaryTermRelationships.Where(x => x.SourceTermId == sourceId && x.DestinationTermId == destinationId && x.TypeId == typeId);
        }
    }
}
