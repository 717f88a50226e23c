/*
 * Carries one custom field's definition id and values, plus an optional definition that is left
 * out of JSON when null.
 */
using Brivitro.Persistence.Features.CustomFields.Models;
using System.Text.Json.Serialization;

namespace Brivitro.Application.Features.CustomFields.Models
{
    public class CustomFieldDTO
    {
        public int CustomFieldDefinitionId { get; set; }
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public CustomFieldDefinitionDTO Definition { get; set; }
        public IEnumerable<string> Value { get; set; }
    }
}
