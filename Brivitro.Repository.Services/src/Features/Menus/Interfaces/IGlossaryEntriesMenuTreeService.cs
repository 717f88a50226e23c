namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

/// <summary>
/// The in-memory tree of glossary entries, served by the menus service for
/// MenuTreeType.Glossary.
/// </summary>
public interface IGlossaryEntriesMenuTreeService : IInMemoryMenuTreeService
{
}
