/*
 * Declares fetching term ids for a relationship id, returned as an array.
 */
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

public interface IGlossaryEntriesRelationshipAttributeService
{
    Task<int[]> GetTermIdsByRelationship(int relationshipId);
}
