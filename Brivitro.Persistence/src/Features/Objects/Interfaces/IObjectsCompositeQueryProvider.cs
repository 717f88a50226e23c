/*
 * Internal contract that builds object queries projected to a caller-chosen type. One overload
 * covers all objects and one takes a set of ILink references. Further variants are named for
 * documentation-edit permission and for no permission filtering.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Persistence.Features.Objects.Interfaces;

interface IObjectsCompositeQueryProvider
{
    Task<IQueryable<TResult>> GetObjectsQuery<TResult>(CancellationToken cancellationToken = default);
    /// <summary>
    /// Overload of the no-argument form that limits the query to the given links.
    /// </summary>
    Task<IQueryable<TResult>> GetObjectsQuery<TResult>(IEnumerable<ILink> links, CancellationToken cancellationToken = default);

    Task<IQueryable<TResult>> GetObjectsWithDocumentationEditPermissionsQuery<TResult>(IEnumerable<ILink> links,
        CancellationToken cancellationToken = default);

    Task<IQueryable<TResult>> GetObjectsWithoutPermissionsQuery<TResult>(IEnumerable<ILink> links,
        CancellationToken cancellationToken = default);
}
