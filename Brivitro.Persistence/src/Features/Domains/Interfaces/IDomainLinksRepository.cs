/*
 * Contract for links between objects and domains. It adds links from many objects to many domains,
 * deletes one object's links, and builds a query of linked objects for a domain type.
 */
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Domains.Interfaces;

public interface IDomainLinksRepository
{
	/// <summary>
	/// Unlike DeleteLinks, adding links takes no cancellation token.
	/// </summary>
	Task AddDomainLinks(IEnumerable<ObjectIdWithType> objectList, IEnumerable<int> domainIds);
	Task DeleteLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken);
	IQueryable<ObjectIdWithType> GetDomainLinksQuery(DomainTypeEnum domainType);
}
