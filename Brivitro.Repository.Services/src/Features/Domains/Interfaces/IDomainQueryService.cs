/*
 * Declares the read contract for domain entities. Single-domain reads apply a caller-supplied
 * projection and are keyed either by domain type plus id or by id alone. The other members cover
 * two WithTracking loads, a check for linked objects in nested areas, an add check, type lookup
 * and id filtering.
 */
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.Domains.Interfaces;

public interface IDomainQueryService
{
    /// <summary>
    /// The projection is an expression tree rather than a delegate, so an implementation can hand
    /// it to a LINQ provider.
    /// </summary>
    Task<EntityFrameworkModel.Models.Domains> GetDomain(DomainType.DomainTypeEnum domainType, int domainId, Expression<Func<EntityFrameworkModel.Models.Domains, EntityFrameworkModel.Models.Domains>> projection, CancellationToken ct = default);
    Task<EntityFrameworkModel.Models.Domains> GetDomain(int domainId, Expression<Func<EntityFrameworkModel.Models.Domains, EntityFrameworkModel.Models.Domains>> projection, CancellationToken ct = default);

    Task<IList<EntityFrameworkModel.Models.Domains>> FilterWithAnyNestedArea(DomainType.DomainTypeEnum domainType, CancellationToken ct = default);
    Task<EntityFrameworkModel.Models.Domains> GetDomainWithTracking(int domainId);
    Task<DomainLinks> GetDomainLinkWithTracking(int domainId, DomainType.DomainTypeEnum domainType, int objectId, SharedObjectTypeEnum.ObjectType objectType);
    /// <summary>
    /// Unlike most reads here, the cancellation token has no default, so every caller must pass
    /// one.
    /// </summary>
    Task<bool> HasAnyLinkedObjectsInNestedAreas(int domainId, DomainType.DomainTypeEnum domainType, CancellationToken ct);
    Task<bool> CanAddNewDomain();
    Task<DomainType.DomainTypeEnum> GetDomainType(int domainId, CancellationToken ct = default);
    /// <summary>
    /// Takes any sequence of candidate ids and returns those the implementation counts as visible,
    /// as a list.
    /// </summary>
    Task<IList<int>> GetVisibleDomainIds(IEnumerable<int> domainIds, CancellationToken ct = default);
}
