/*
 * Builds filter options for a custom field by summing result counts per distinct value. In
 * multi-list fields a single row holds several comma-separated values, and each value gets that
 * row's count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.Search.DTO;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.Search.Builders;

public static class CustomFieldFilterValueDTOsBuilder
{
    public static IEnumerable<CustomFieldFilterValueDTO> Build(IEnumerable<CustomFieldCountResult> models,
        EntityFrameworkModel.Models.CustomFields cfDefinition)
    {
        var type = CustomFieldTypeEnum.StringToType(cfDefinition.Type);
        var countDictionary = new Dictionary<string, int>();

        // Types flagged by IsMultiListType, plus MultiValueListClosed, are split. Any other type
        // keeps its stored value whole and in its original case.
        var isMultiListType = CustomFieldTypeEnum.IsMultiListType(type) ||
                              type == CustomFieldTypeEnum.CustomFieldType.MultiValueListClosed;

        foreach (var cfValue in models)
        {
            var values = !isMultiListType
                ? [cfValue.FieldValue]
                : DecodeCFMultiValues(cfValue);

            CollectCustomFieldFilterValueCounts(countDictionary, cfValue.Count, values);
        }

        return countDictionary.Select(x => new CustomFieldFilterValueDTO(x.Key, x.Value));
    }

    /// <summary>
    /// Values are trimmed, lower-cased and de-duplicated within each row, so a row "a, A" with
    /// count 3 adds 3 to key "a" only once. A null value yields one null entry, which later becomes
    /// the empty key.
    /// </summary>
    private static List<string> DecodeCFMultiValues(CustomFieldCountResult cfVal) =>
        cfVal.FieldValue
            ?.Split(',')
            ?.Select(x => x.Trim().ToLower())
            ?.Distinct()
            ?.ToList()
        ?? [null];

    private static void CollectCustomFieldFilterValueCounts(Dictionary<string, int> countDictionary, int count,
        List<string> values)
    {
        foreach (var value in values)
        {
            var key = string.IsNullOrWhiteSpace(value) ? string.Empty : value;
            AddOrUpdateDictionaryValue(countDictionary, key, count);
        }
    }

    /// <summary>
    /// A repeated key adds to its running total, so a row "a,b" with count 3 and a row "b" with
    /// count 2 give a=3 and b=5.
    /// </summary>
    private static void AddOrUpdateDictionaryValue(Dictionary<string, int> dictionary, string key, int value)
    {
        if (!dictionary.TryAdd(key, value))
            dictionary[key] += value;
    }
}
