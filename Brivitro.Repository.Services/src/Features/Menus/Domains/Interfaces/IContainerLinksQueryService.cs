/*
 * Declares lookups of container links for an area, for a domain, or for any id with an explicit
 * container type. Each of the three takes the same tree parameters and an optional cancellation
 * token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using static Brivitro.Repository.Services.Features.Domains.Enums.ContainerType;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;

public interface IContainerLinksQueryService
{
    Task<IEnumerable<ContainerLink>> GetAreaLinks(int id, ContainerTreeParameters treeParameters, CancellationToken ct = default);

    Task<IEnumerable<ContainerLink>> GetDomainLinks(int domainId, ContainerTreeParameters treeParameters, CancellationToken ct = default);

    /// <summary>
    /// Unlike the area and domain variants, the container type is passed in, so the kind of
    /// container is chosen per call.
    /// </summary>
    Task<IEnumerable<ContainerLink>> GetLinks(int id, ContainerTypeEnum containerType, ContainerTreeParameters treeParameters, CancellationToken ct = default);
}
