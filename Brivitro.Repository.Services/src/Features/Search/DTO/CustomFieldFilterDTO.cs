/*
 * Holds one custom field's definition as a search filter together with per-value hit counts, plus
 * a plain value/count pair. A filter is created from a field definition with an empty value map,
 * and SetValues then fills that map from count results.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;

namespace Brivitro.Repository.Services.Features.Search.DTO;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class CustomFieldFilterDTO
{
    public string Title { get; set; }
    public int Sort { get; set; }
    public string FieldName { get; set; }
    public string Type { get; set; }
    public string Format { get; set; }
    public IDictionary<string, int> Values { get; set; }

    public CustomFieldFilterDTO(CustomFields definition)
    {
        Title = definition.Title;
        Sort = definition.OrdinalPosition;
        FieldName = definition.FieldName;
        Type = definition.Type;
        Format = definition.Format;
        Values = new Dictionary<string, int>();
    }

    public void SetValues(IEnumerable<CustomFieldCountResult> values)
    {
        // Results are visited highest count first, and repeated values are summed. A null
        // FieldValue is written back as an empty string on the incoming item, so ("A",3),
        // (null,2), ("",1) yield A=3 and empty=3.
        foreach (var value in values.OrderByDescending(x => x.Count))
        {
            value.FieldValue = value.FieldValue ?? string.Empty;
            if (Values.ContainsKey(value.FieldValue))
                Values[value.FieldValue] += value.Count;
            else Values.Add(value.FieldValue ?? string.Empty, value.Count);
        }
    }
}

public class CustomFieldFilterValueDTO
{
    public string Value { get; private set; }
    public int Count { get; private set; }

    public CustomFieldFilterValueDTO(string value, int count)
    {
        Value = value;
        Count = count;
    }
}
