/*
 * Mutable carrier for one classificator custom field: its title, definition, id and value field
 * names, class and owning classification.
 */
namespace Brivitro.Repository.Services.Features.Classification.DTO
{
    public class ClassificatorCustomFieldDTO
    {
        public string Title { get; set; }
        public int? Id { get; set; }
        public string Definition { get; set; }
        public string IdFieldName { get; set; }
        public string ValueFieldName { get; set; }
        public int? CustomFieldClassId { get; set; }
        public int ClassificationId { get; set; }
    }
}
