/*
 * Links a custom field to documentation, with its selection state, position, name, title and
 * extended property; the link and database ids may be absent.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types {
    public class DocumentationCustomField {
        public bool IsSelected { get; set; }
        public int? DocumentationCustomFieldId { get; set; }
        public int CustomFieldId { get; set; }
        public int? DatabaseId { get; set; }
        public int OrdinalPosition { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public string ExtendedProperty { get; set; }
    }
}
