/*
 * Reads and writes the sort columns of failed rows; blank text reads as null, which callers treat
 * as no sorting.
 */
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Services.JsonParsers;

public static class FailedRowSortFieldsParser
{
    public static FailedRowSortFields Deserialize(string json) => JsonParser.Deserialize<FailedRowSortFields>(json);

    public static string Serialize(FailedRowSortFields value) => JsonParser.Serialize(value);
}
