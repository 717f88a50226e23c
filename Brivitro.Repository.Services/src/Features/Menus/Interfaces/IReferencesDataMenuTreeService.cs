namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

/// <summary>
/// Loads the rows of the reference-data (lookups) tree.
/// </summary>
public interface IReferencesDataMenuTreeService : IInMemoryMenuTreeObjectService
{
}
