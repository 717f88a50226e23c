using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Persistence.Features.Areas.Interfaces;

public interface IAreaLinksRepository
{
    /// <summary>
    /// Links every object in the list to every area id, so the count of links is objects times
    /// areas, for example 3 objects and 2 areas give 6.
    /// </summary>
    Task AddAreaLinks(IEnumerable<ObjectIdWithType> objectList, IEnumerable<int> areaIds);
    /// <summary>
    /// Query is not executed here; the caller composes and runs it.
    /// </summary>
    IQueryable<ObjectIdWithType> GetAreaLinksQuery(DomainType.DomainTypeEnum domainType);
    /// <summary>
    /// Removes all area links of a single object, chosen by id and type together.
    /// </summary>
    Task DeleteLinks(int objectId, Shared.Enums.SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken);
}
