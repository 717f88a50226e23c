/*
 * Carries the input of a custom field command, with the field type arriving as text and converted
 * to an enum on each read.
 */
using System.Text.Json.Serialization;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.CustomFields.Models;

public record CustomFieldCommandModel(int? Id, string Title, string Type, string Definition, string Format, string Description, bool Pinned, CustomFieldVisibilityModel Visibilities)
{
    /// <summary>
    /// Left out of JSON so only the string Type is serialized.
    /// </summary>
    [JsonIgnore]
    public CustomFieldTypeEnum.CustomFieldType TypeEnum => CustomFieldTypeEnum.StringToType(Type);
}
