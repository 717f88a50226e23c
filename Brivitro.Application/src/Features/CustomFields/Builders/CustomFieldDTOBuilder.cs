/*
 * Builds a custom field DTO that holds a value array and a definition id, and can also attach the
 * definition converted to its own DTO. Each public build replaces the shared result field before
 * filling it. One instance can therefore be reused for builds in sequence, but two concurrent
 * builds on it would write into the same object.
 */
using Brivitro.Application.Features.CustomFields.Extensions;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.CustomFields.Builders;

using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class CustomFieldDTOBuilder
{
    private CustomFieldDTO result;

    public CustomFieldDTO Build(string[] fieldValue, int customFieldId)
    {
        result = new();
        Default(fieldValue, customFieldId);
        return result;
    }

    public CustomFieldDTO BuildWithDefinition(string[] fieldValue, CustomFields definition)
    {
        result = new CustomFieldDTO();
        // Default returns the builder, which lets JoinDefinition fill the same result.
        Default(fieldValue, definition.CustomFieldId).JoinDefinition(definition);
        return result;
    }

    private CustomFieldDTOBuilder Default(string[] fieldValue, int definitionId)
    {
        result.Value = fieldValue;
        result.CustomFieldDefinitionId = definitionId;
        return this;
    }

    /// <summary>
    /// A fresh definition builder is used for each join, so no definition DTO is shared between
    /// results.
    /// </summary>
    private CustomFieldDTOBuilder JoinDefinition(CustomFields definition)
    {
        result.Definition = new CustomFieldDefinitionDTOBuilder().Build(definition);
        return this;
    }
}
