using Brivitro.Repository.Services.Features.Menus.Interfaces;

namespace Brivitro.Repository.Services.Features.Menus.TreeOptimizing;

/// <summary>
/// The in-memory tree of lookup (reference) data, served by the menus service for
/// MenuTreeType.LookupData.
/// </summary>
public interface ILookupsMenuTreeService : IInMemoryMenuTreeService
{
}
