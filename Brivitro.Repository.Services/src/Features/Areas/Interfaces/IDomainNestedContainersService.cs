namespace Brivitro.Repository.Services.Features.Areas.Interfaces;

/// <summary>
/// IContainerNestedContainersService for domain objects, so each kind gets its own registration.
/// </summary>
public interface IDomainNestedContainersService : IContainerNestedContainersService
{
}
