/*
 * Represents one property/value pair of a connection's details and converts lists of them to and
 * from a flat JSON object in which each property becomes a key.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Helpers.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.Model.Data.LinkedSources;

public class ConnectionDetailRowBase : IConnectionDetailRow
{
    public string Property { get; set; }
    public string Value { get; set; }
    public bool IsEmpty => string.IsNullOrEmpty(this.Property) && string.IsNullOrEmpty(this.Value);
    /// <summary>
    /// A row is in error when its property name is missing or another row has been marked as its
    /// duplicate; a blank value alone is not an error.
    /// </summary>
    public bool HasErrors => string.IsNullOrEmpty(this.Property) || DuplicateRow != null;
    public IConnectionDetailRow DuplicateRow { get; set; }

    public static string ToJson(IEnumerable<IConnectionDetailRow> connectionDetails)
    {
        if (connectionDetails is null)
        {
            return null;
        }

        var jObj = new JObject();
        // Keys are first-wins: rows (Server, a) then (Server, b) produce {"Server":"a"}, and an
        // empty list gives "{}".
        foreach (var detail in connectionDetails)
            if (detail is not null && !jObj.ContainsKey(detail.Property)) // should check for not null & not ContainsKey, as this may happen when query returns no results
                jObj.Add(detail.Property, detail.Value);

        return JsonConvert.SerializeObject(jObj);
    }

    public static IEnumerable<IConnectionDetailRow> FromJson(string json)
    {
        // Null or empty text yields no rows rather than a parse error.
        if (string.IsNullOrEmpty(json))
            return Enumerable.Empty<IConnectionDetailRow>();
        try
        {
            return FromJsonImpl(JObject.Parse(json));
        }
        catch
        {
            // when we can't parse it - old connection string - return all text as connection string property
            return new ConnectionDetailRowBase() { Property = json }.YieldItem<ConnectionDetailRowBase>();
        }

    }

    private static IEnumerable<IConnectionDetailRow> FromJsonImpl(JObject jObj)
    {
        foreach (var detail in jObj.Properties())
        {
            // Values are taken with JToken.ToString, so JSON strings come back without their
            // quotes.
            yield return new ConnectionDetailRowBase() { Property = detail.Name, Value = detail.Value.ToString() };
        }
    }
}
