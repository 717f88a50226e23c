/*
 * Update input: the create fields plus the Id of the entry to change.
 */
namespace Brivitro.Repository.Services.Features.GlossaryEntries.DTO;

public class GlossaryEntryUpdateDTO : GlossaryEntryCreateDTO
{
    public int Id { get; set; }
}
