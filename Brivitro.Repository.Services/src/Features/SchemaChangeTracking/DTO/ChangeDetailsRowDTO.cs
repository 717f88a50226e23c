/*
 * Holds one row of a change comparison: an attribute name with its before and current values, both
 * marked XSSProtection.
 */
using Brivitro.CommonModels.Attributes;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO
{
    public class ChangeDetailsRowDTO
    {
        public string Attribute { get; set; }
        [XSSProtection]
        public string Before { get; set; }
        [XSSProtection]
        public string Current { get; set; }
        public bool IsDefinitionAttribute { get; }
        public ChangeDetailsRowDTO(string attribute, string before, string current)
        {
            Attribute = attribute;
            Before = before;
            Current = current;
            // Matches "definition" ignoring case and is computed once here, so later edits to
            // Attribute don't update it. A null attribute gives false.
            IsDefinitionAttribute = Attribute?.ToLower().Equals("definition") ?? false;
        }
    }
}
