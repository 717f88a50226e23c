/*
 * Holds one classificator custom field; its two field-name setters are internal to the assembly.
 */
namespace ValbeRio.Tools
{
    public class ClassificatorCustomField
    {
        public string Title { get; set; }
        /// <summary>
        /// Nullable, so a field can exist without an id.
        /// </summary>
        public int? Id { get; set; }
        public string Definition { get; set; }
        public string IdFieldName { get; internal set; }
        public string ValueFieldName { get; internal set; }
    }
}
