/*
 * Tree paging and filter parameters keyed by container item filters, plus a flag for including
 * subcontainers.
 */
using Brivitro.Repository.Services.Features.Menus.Enums;

namespace Brivitro.Repository.Services.Features.Menus;

public class ContainerTreeParameters : TreeParameters<ContainerItemFiltersEnum.ContainerItemFilters>
{
    public bool IncludeSubcontainers { get; set; }
}
