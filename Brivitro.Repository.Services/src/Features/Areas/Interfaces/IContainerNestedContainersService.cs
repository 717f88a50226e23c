/*
 * Declares one async lookup returning nested container ids for a container.
 */
namespace Brivitro.Repository.Services.Features.Areas.Interfaces;

public interface IContainerNestedContainersService
{
    Task<int[]> GetNestedContainerIds(int containerId, CancellationToken ct = default);
}
