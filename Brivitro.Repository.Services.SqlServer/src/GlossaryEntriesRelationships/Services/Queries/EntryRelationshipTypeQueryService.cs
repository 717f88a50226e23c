/*
 * Hands out unexecuted queries over the relationship type table so callers can add their own
 * operators. GetAll returns the entire set. GetById filters on TypeId and gives an empty query
 * when the id matches nothing, which the validator turns into an existence test with AnyAsync.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntriesRelationships.Services.Queries
{
    public class EntryRelationshipTypeQueryService : BaseService, IEntryRelationshipTypeQueryService
    {
        public EntryRelationshipTypeQueryService(RepositoryDbContext repositoryContext)
            : base(repositoryContext)
        {
        }

        public IQueryable<GlossaryTermRelationshipTypes> GetAll()
        {
            return RepositoryContext.GlossaryTermRelationshipTypes;
        }

        public IQueryable<GlossaryTermRelationshipTypes> GetById(int id)
        {
            return RepositoryContext.GlossaryTermRelationshipTypes.Where(x => x.TypeId == id);
        }
    }
}
