/*
 * Copies a custom field definition entity into a definition DTO and turns the stored type string
 * into a pair of value and display name. Build resets the result and fills it through Default.
 * Default is also public and returns the builder, so it can be called directly on the current
 * result.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.CustomFields.Builders;

using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class CustomFieldDefinitionDTOBuilder
{
    private CustomFieldDefinitionDTO result;

    public CustomFieldDefinitionDTO Build(CustomFields definition)
    {
        result = new CustomFieldDefinitionDTO();
        Default(definition);
        return result;
    }

    public CustomFieldDefinitionDTOBuilder Default(CustomFields definition)
    {
        // A null definition leaves the fresh DTO with default values instead of throwing, so Build
        // returns an empty DTO.
        if (definition is null) return this;
        result.Code = definition.Code;
        result.Descripton = definition.Description;
        result.Id = definition.CustomFieldId;
        result.OrdinalPosition = definition.OrdinalPosition;
        result.Title = definition.Title;
        result.Type = GetType(definition);
        result.FieldName = definition.FieldName;
        result.Pinned = definition.Pinned;
        result.Format = definition.Format;
        return this;
    }

    /// <summary>
    /// The raw type string is kept as the value, and the display name comes from converting that
    /// string to the enum and reading its description.
    /// </summary>
    private static ValueNameDTO GetType(CustomFields definition)
    {
        return new ValueNameDTO
        {
            Value = definition.Type,
            DisplayName = CustomFieldTypeEnum.GetDescription(CustomFieldTypeEnum.StringToType(definition.Type))
        };
    }
}
