/*
 * Pairs a classificator custom field with its custom field row under a classificator title, plus
 * an inserted flag.
 */
using ValbeRio.Classes.Synchronize;

namespace ValbeRio.Tools
{
    public class ClassificatorCustomFieldContainer
    {
        public string ClassificatorTitle { get; set; }
        public ClassificatorCustomField ClassificatorCustomField { get; set; }
        public CustomFieldRow CustomField { get; set; }
        public bool IsInserted { get; set; }
    }
}
