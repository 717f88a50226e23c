/*
 * Declares fetching table ids for a relationship id, returned as an array.
 */
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

public interface IAttributeRelationshipsService
{
    Task<int[]> GetTableIdsByRelationship(int relationshipId);
}
