/*
 * Returns a composable query, projected to a caller-chosen type, for the objects of one
 * ObjectTypeGroup, as the name says with view permission.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Objects.Interfaces;

public interface IGrouppedAssetsQueryProvider
{
    Task<IQueryable<TResult>> GetObjectsWithViewPermissionGrouppedByTypeQuery<TResult>(SharedObjectTypeGroupEnum.ObjectTypeGroup group, CancellationToken cancellationToken = default);
}
