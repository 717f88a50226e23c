/*
 * Names the filters that container item lists accept; Name is the only member declared.
 */
namespace Brivitro.Repository.Services.Features.Menus.Enums;

public static class ContainerItemFiltersEnum
{
    public enum ContainerItemFilters
    {
        Name,
    }
}
