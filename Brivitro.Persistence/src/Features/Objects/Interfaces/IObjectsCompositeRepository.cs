/*
 * Checks whether one ILink reference exists. It also loads lists of objects for a set of links,
 * projected to a caller-chosen type, under documentation-edit, documentation-view or no permission
 * filtering.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Persistence.Features.Objects.Interfaces;

public interface IObjectsCompositeRepository
{
    /// <summary>
    /// Takes a single link, while the three list methods take many.
    /// </summary>
    Task<bool> ExistsAsync(ILink link, CancellationToken cancellationToken = default);
    Task<List<TResult>> GetObjectsWithDocumentationEditPermission<TResult>(IEnumerable<ILink> links, CancellationToken cancellationToken = default);
    Task<List<TResult>> GetObjectsWithDocumentationViewPermissions<TResult>(IEnumerable<ILink> links, CancellationToken cancellationToken = default);
    Task<List<TResult>> GetObjectsWithoutPermissions<TResult>(IEnumerable<ILink> links, CancellationToken cancellationToken = default);
}
