/*
 * Resolves a table relationship id to the ids of the two tables it links. It reads one row from
 * TablesRelations through the shared repository context.
 */
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Services;

public class AttributeRelationshipsService : BaseService, IAttributeRelationshipsService
{
    public AttributeRelationshipsService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<int[]> GetTableIdsByRelationship(int relationshipId)
    {
        var relationship = await RepositoryContext.TablesRelations.FirstOrDefaultAsync(x => x.TableRelationId == relationshipId);
        // An unknown id gives an empty array rather than an exception. A found row gives two
        // entries: the primary-key table first, then the foreign-key table.
        if (relationship == null)
        {
            return [];
        }
        return [relationship.PkTableId, relationship.FkTableId];
    }
}
