/*
 * Describes a classificator by title and id, together with its custom fields.
 */
using System.Collections.Generic;

namespace ValbeRio.Tools
{
    public class ClassificatorModel
    {
        public string Title { get; set; }
        public int Id { get; set; }
        public List<ClassificatorCustomField> Fields { get; set; }

        public ClassificatorModel()
        {
            // Starts empty, so callers can add fields without a null check.
            this.Fields = new List<ClassificatorCustomField>();
        }
    }
}
