namespace Brivitro.Repository.Services.Features.Areas.Interfaces;

/// <summary>
/// IContainerNestedContainersService for area objects, so each kind gets its own registration.
/// </summary>
public interface IAreaNestedContainersService : IContainerNestedContainersService
{
}
