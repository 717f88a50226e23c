/*
 * Flat view of a glossary term type holding its id, title, icon id, list name and a Count value.
 */
namespace Brivitro.Repository.Services.Features.GlossaryEntryType.DTO
{
    public class GlossaryTermTypeWithTermCountDTO
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public int Count { get; set; }
        public int? IconId { get; set; }
        public string ListName { get; set; }
    }
}
