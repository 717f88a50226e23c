/*
 * Reads and writes the saved-column ids; blank text reads as null rather than an empty list, so
 * callers must coalesce.
 */
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Services.JsonParsers;

public static class FailedRowDataFieldsParser
{
    public static FailedRowDataFields Deserialize(string json) => JsonParser.Deserialize<FailedRowDataFields>(json);

    public static string Serialize(FailedRowDataFields value) => JsonParser.Serialize(value);
}
