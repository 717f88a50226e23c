/*
 * Reads and writes the saved values of one failed row; blank text or JSON null reads as an empty
 * list, never null.
 */
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Services.JsonParsers;

public static class FailedRowsValuesParser
{
    public static IReadOnlyList<FailedRowValue> Deserialize(string json) => JsonParser.Deserialize<List<FailedRowValue>>(json) ?? new List<FailedRowValue>();

    public static string Serialize(IReadOnlyList<FailedRowValue> value) => JsonParser.Serialize(value);
}
