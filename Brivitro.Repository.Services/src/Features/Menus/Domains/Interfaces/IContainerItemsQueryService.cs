/*
 * Declares two reads over the same input, a set of container links plus tree parameters: one
 * returns container tree rows, the other returns folder data for those links.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.DTO;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;

public interface IContainerItemsQueryService
{
    /// <summary>
    /// Returns a List, so the rows are materialized, unlike the IQueryable from the container items
    /// query builder.
    /// </summary>
    Task<List<ContainerTreeQueryModel>> GetItems(IEnumerable<ContainerLink> links, ContainerTreeParameters treeParameters, CancellationToken ct = default);

    Task<IEnumerable<ContainerFolderData>> GetFolders(IEnumerable<ContainerLink> links, ContainerTreeParameters treeParameters, CancellationToken ct = default);
}
