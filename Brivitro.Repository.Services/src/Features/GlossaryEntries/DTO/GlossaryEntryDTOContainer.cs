/*
 * Pairs one glossary entry with its child entries; ChildEntries is empty, not null, after
 * construction.
 */
namespace Brivitro.Repository.Services.Features.GlossaryEntries.DTO;

public class GlossaryEntryDTOContainer
{
    public IEnumerable<GlossaryEntryDTO> ChildEntries { get; set; }
    public GlossaryEntryDTO Entry { get; set; }

    public GlossaryEntryDTOContainer()
    {
        ChildEntries = [];
    }
}
