/*
 * Links an entry to an object by id and type, with an optional element id and type.
 */
namespace Brivitro.Repository.Services.Features.GlossaryEntryMappings.DTO;

public class EntryMappingDTO
{
        public int EntryId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int? ElementId { get; set; }
        public string ElementType { get; set; }
}
