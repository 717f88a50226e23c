/*
 * Turns a set of custom field definitions plus one record's raw field data into custom field DTOs,
 * one per definition and in definition order. For each definition, its field name is mapped to an
 * index into the data's Fields, and that slot is read according to the definition. A fresh
 * single-item builder then makes the DTO, with or without the definition attached.
 */
using System.Collections.Generic;
using Brivitro.Application.Features.CustomFields.Extensions;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.CustomFields.Builders;

using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class CustomFieldDTOCollectionBuilder
{
    private IList<CustomFieldDTO> result;

    public IEnumerable<CustomFieldDTO> Build(IEnumerable<CustomFields> definitions, CustomFieldsData data)
    {
        result = new List<CustomFieldDTO>();
        foreach (CustomFields definition in definitions)
        {
            // The definition's field name selects the slot in Fields that holds this field's
            // value, and GetCustomFieldValue reads it using that definition.
            string[] fieldValue = data.Fields[definition.FieldName.GetCustomFieldIndex()].GetCustomFieldValue(definition);

            var builder = new CustomFieldDTOBuilder();
            result.Add(builder.Build(fieldValue, definition.CustomFieldId));
        }
        // Each call rebuilds the list, so a result returned earlier is not changed by a later
        // call.
        return result;
    }

    public IEnumerable<CustomFieldDTO> BuildWithDefinitions(IEnumerable<CustomFields> definitions, CustomFieldsData data)
    {
        result = new List<CustomFieldDTO>();
        foreach (CustomFields definition in definitions)
        {
            string[] fieldValue = data.Fields[definition.FieldName.GetCustomFieldIndex()].GetCustomFieldValue(definition);

            var builder = new CustomFieldDTOBuilder();
            result.Add(builder.BuildWithDefinition(fieldValue, definition));
        }
        return result;
    }
}
