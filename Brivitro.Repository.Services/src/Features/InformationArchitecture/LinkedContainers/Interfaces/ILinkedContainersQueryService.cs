/*
 * Builds an IQueryable of LinkedContainerQuery. It takes an object type as a string, a set of
 * object ids and a flag for business types. The query is returned for the caller to compose.
 */
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Models.QueryMappings;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces
{
    public interface ILinkedContainersQueryService
    {
        Task<IQueryable<LinkedContainerQuery>> GetQuery(string objectType, IEnumerable<int> objectId, bool includeBusinessTypes, CancellationToken ct = default);
    }
}
