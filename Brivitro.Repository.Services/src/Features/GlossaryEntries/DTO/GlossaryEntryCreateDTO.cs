/*
 * Carries the input for creating a glossary entry: a title of at most 80 characters, a type, an
 * optional parent and a glossary.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.DTO;

public class GlossaryEntryCreateDTO
{
    [StringLength(maximumLength: 80)]
    public string Title { get; set; }
    public int TypeId { get; set; }
    public int? ParentId { get; set; }
    public int GlossaryId { get; set; }
}
