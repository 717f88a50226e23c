/*
 * Builds a field code from a title by lowercasing it and turning spaces into underscores. If an
 * existing field already has that code, it appends _1, _2 and so on until the code is free.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.CustomFields.Services;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public static class CustomFieldsCodeGenerator
{
    public static string GenerateCode(string title, IEnumerable<CustomFields> existingFields)
    {
        if (existingFields == null)
        {
            throw new ArgumentNullException(nameof(existingFields));
        }
        // A null title gives a null code. For example, "Due Date" becomes "due_date".
        var code = title?.ToLower()?.Replace(' ', '_');
        return IsFieldCodeUnique(code, existingFields) ? code : GetNextCustomFieldCode(code, existingFields);
    }

    private static bool IsFieldCodeUnique(string fieldCode, IEnumerable<CustomFields> existingFields)
    {
        return !existingFields.Select(x => x.Code).Contains(fieldCode);
    }

    private static string GetNextCustomFieldCode(string code,  IEnumerable<CustomFields> existingFields)
    {
        int i = 1;
        // If "due_date" and "due_date_1" are taken, the loop stops at 2 and returns "due_date_2".
        while (!IsFieldCodeUnique($"{code}_{i}", existingFields))
        {
            ++i;
        }

        return $"{code}_{i}";
    }
}
