namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

/// <summary>
/// Loads the rows of the glossary tree.
/// </summary>
public interface IGlossariesMenuTreeService : IInMemoryMenuTreeObjectService
{
}
