/*
 * Declares a builder that turns container links and tree parameters into a deferred query of
 * container tree rows, returned as an IQueryable the caller can still compose.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;

public interface IBaseContainerItemsQueryBuilder
{
    Task<IQueryable<ContainerTreeQueryModel>> Build(IEnumerable<ContainerLink> links, ContainerTreeParameters treeParameters, CancellationToken ct = default);
}
