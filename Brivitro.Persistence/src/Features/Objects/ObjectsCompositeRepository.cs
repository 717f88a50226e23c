/*
 * Turns object links into results by asking the composite query provider for a query and then
 * running it. Each method treats a null query from the provider as nothing found, returning false
 * or an empty list. The methods differ in which provider query they call: the without-permissions
 * query, the documentation-edit query, or the plain GetObjectsQuery for the view variant.
 */
using Brivitro.Persistence.Features.Objects.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Objects;

internal class ObjectsCompositeRepository : IObjectsCompositeRepository
{
    private readonly IObjectsCompositeQueryProvider _objectsCompositeQueryProvider;

    public ObjectsCompositeRepository(IObjectsCompositeQueryProvider objectsCompositeQueryProvider)
    {
        _objectsCompositeQueryProvider = objectsCompositeQueryProvider;
    }

    /// <summary>
    /// An unrecognized object type string returns false before any query is built. Otherwise the
    /// pair carries the string TypeToString produces for the parsed type. Existence is checked
    /// without permission filtering, projecting to BaseAssetModel.
    /// </summary>
    public async Task<bool> ExistsAsync(ILink link, CancellationToken cancellationToken = default)
    {
        SharedObjectTypeEnum.ObjectType? type = SharedObjectTypeEnum.StringToType(link.ObjectType);
        if (type == null)
        {
            return false;
        }

        ObjectIdWithType pair = new(link.ObjectId, SharedObjectTypeEnum.TypeToString(type.Value));

        var objectsQuery =
            await _objectsCompositeQueryProvider.GetObjectsWithoutPermissionsQuery<BaseAssetModel>([pair],
                cancellationToken);
        if (objectsQuery == null)
        {
            return false;
        }

        return await objectsQuery.AnyAsync(cancellationToken);
    }

    public async Task<List<TResult>> GetObjectsWithDocumentationEditPermission<TResult>(
        IEnumerable<ILink> links,
        CancellationToken cancellationToken = default)
    {
        var objectsQuery =
            await _objectsCompositeQueryProvider.GetObjectsWithDocumentationEditPermissionsQuery<TResult>(links,
                cancellationToken);
        // A null query from the provider becomes an empty list rather than an error.
        if (objectsQuery == null)
        {
            return [];
        }

        return await objectsQuery.ToListAsync(cancellationToken);
    }

    public async Task<List<TResult>> GetObjectsWithDocumentationViewPermissions<TResult>(
        IEnumerable<ILink> links,
        CancellationToken cancellationToken = default)
    {
        var objectsQuery =
            await _objectsCompositeQueryProvider.GetObjectsQuery<TResult>(links, cancellationToken);
        if (objectsQuery == null)
        {
            return [];
        }

        return await objectsQuery.ToListAsync(cancellationToken);
    }

    public async Task<List<TResult>> GetObjectsWithoutPermissions<TResult>(
        IEnumerable<ILink> links,
        CancellationToken cancellationToken = default)
    {
        var objectsQuery =
            await _objectsCompositeQueryProvider.GetObjectsWithoutPermissionsQuery<TResult>(links, cancellationToken);
        if (objectsQuery == null)
        {
            return [];
        }

        return await objectsQuery.ToListAsync(cancellationToken);
    }
}
