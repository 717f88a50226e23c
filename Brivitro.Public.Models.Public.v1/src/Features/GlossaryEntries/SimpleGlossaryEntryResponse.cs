/*
 * Summary of a glossary entry with its glossary, optional parent and type ids; the scalar members
 * have public setters while the nested Type is init-only.
 */
namespace Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

public class SimpleGlossaryEntryResponse
{
    public int Id { get; set; }

    public int GlossaryId { get; set; }

    public string Title { get; set; }

    public int? ParentId { get; set; }

    public int TypeId { get; set; }

    public GlossaryEntryTypeResponse Type { get; init; }
}
