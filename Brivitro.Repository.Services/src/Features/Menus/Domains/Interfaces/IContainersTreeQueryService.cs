/*
 * Declares queries returning tree rows for containers, either filtered by domain type with a flag
 * to fetch edit permission, or all containers with no filter.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;

public interface IContainersTreeQueryService
{
    Task<IEnumerable<TreeQueryModel>> GetContainers(DomainTypeEnum domainType, bool fetchEditPermission, CancellationToken ct = default);

    Task<IEnumerable<TreeQueryModel>> GetAllContainers(CancellationToken ct = default);
}
