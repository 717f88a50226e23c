/*
 * Decides asynchronously whether an asset, given its object type string and id, can be viewed.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Permissions.Interfaces;

public interface IAssetViewableCalculator
{
    Task<bool> IsAssetViewable(string objectType, int objectId, CancellationToken cancellationToken = default);
}
