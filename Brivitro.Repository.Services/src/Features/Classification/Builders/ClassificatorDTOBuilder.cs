/*
 * Turns a classification entity into its DTO, expanding the entity's five numbered custom field
 * slots into a list. Each slot's descriptor gets its trimmed title, id, definition, class id, the
 * owning classification id, and the fixed column names custom_field_N_id and custom_field_N_value
 * that address that slot. The builder keeps the last DTO in a field and replaces it on each
 * Default call, so one instance serves one build at a time.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Classification.DTO;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Classification.Builders;
public class ClassificatorDTOBuilder
{
    ClassificatorDTO result;
    /// <summary>
    /// Fields is filled with a materialized List here, so the DTO does not read the entity again
    /// later.
    /// </summary>
    public ClassificatorDTO Default(Classificators classificator)
    {
        result = new ClassificatorDTO
        {
            Id = classificator.ClassificatorId,
            Title = classificator.Title,
            Fields = BuildCustomFields(classificator),
        };

        return result;
    }

    IEnumerable<ClassificatorCustomFieldDTO> BuildCustomFields(Classificators classificator)
    {
        // Always yields exactly five entries, even when a slot has no name; a null name stays null
        // because of the null-conditional Trim.
        List<ClassificatorCustomFieldDTO> classificatorCustomFields = [];
        // For slot 1, a name of " Region " gives the title "Region", and IdFieldName and
        // ValueFieldName point at that slot's two columns.
        var customField1 = new ClassificatorCustomFieldDTO
        {
            Title = classificator.CustomField1Name?.Trim(),
            Id = classificator.CustomField1Id,
            Definition = classificator.CustomField1Definition,
            IdFieldName = "custom_field_1_id",
            ValueFieldName = "custom_field_1_value",
            CustomFieldClassId = classificator.CustomField1ClassId,
            ClassificationId = classificator.ClassificatorId
        };

        var customField2 = new ClassificatorCustomFieldDTO
        {
            Title = classificator.CustomField2Name?.Trim(),
            Id = classificator.CustomField2Id,
            Definition = classificator.CustomField2Definition,
            IdFieldName = "custom_field_2_id",
            ValueFieldName = "custom_field_2_value",
            CustomFieldClassId = classificator.CustomField2ClassId,
            ClassificationId = classificator.ClassificatorId
        };

        var customField3 = new ClassificatorCustomFieldDTO
        {
            Title = classificator.CustomField3Name?.Trim(),
            Id = classificator.CustomField3Id,
            Definition = classificator.CustomField3Definition,
            IdFieldName = "custom_field_3_id",
            ValueFieldName = "custom_field_3_value",
            CustomFieldClassId = classificator.CustomField3ClassId,
            ClassificationId = classificator.ClassificatorId
        };

        var customField4 = new ClassificatorCustomFieldDTO
        {
            Title = classificator.CustomField4Name?.Trim(),
            Id = classificator.CustomField4Id,
            Definition = classificator.CustomField4Definition,
            IdFieldName = "custom_field_4_id",
            ValueFieldName = "custom_field_4_value",
            CustomFieldClassId = classificator.CustomField4ClassId,
            ClassificationId = classificator.ClassificatorId
        };
        var customField5 = new ClassificatorCustomFieldDTO
        {
            Title = classificator.CustomField5Name?.Trim(),
            Id = classificator.CustomField5Id,
            Definition = classificator.CustomField5Definition,
            IdFieldName = "custom_field_5_id",
            ValueFieldName = "custom_field_5_value",
            CustomFieldClassId = classificator.CustomField5ClassId,
            ClassificationId = classificator.ClassificatorId
        };

        // Insertion order fixes the order callers see, so slot N sits at index N-1.
        classificatorCustomFields.Add(customField1);
        classificatorCustomFields.Add(customField2);
        classificatorCustomFields.Add(customField3);
        classificatorCustomFields.Add(customField4);
        classificatorCustomFields.Add(customField5);

        return classificatorCustomFields;
    }
}
