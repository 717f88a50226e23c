/*
 * Looks up the source and destination glossary term ids of one term relationship. It reads only
 * those two columns, without change tracking.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System.Threading.Tasks;
using System.Linq;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Services;

public class GlossaryEntriesRelationshipAttributeService(RepositoryDbContext repositoryContext)
    : BaseService(repositoryContext), IGlossaryEntriesRelationshipAttributeService
{
    public async Task<int[]> GetTermIdsByRelationship(int relationshipId)
    {
        var relationship = await RepositoryContext.GlossaryTermRelationships.AsNoTracking().Where(x => x.RelationshipId == relationshipId).Select(x => new
        {
            x.SourceTermId,
            x.DestinationTermId,
        }).FirstOrDefaultAsync();
        // The result always has two entries. An unknown relationship id gives -1 for both rather
        // than an empty array, unlike the table relationship lookup.
        return relationship != null ? [relationship.SourceTermId, relationship.DestinationTermId] : [-1, -1];
    }
}
