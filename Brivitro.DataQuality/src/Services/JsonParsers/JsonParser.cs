using Newtonsoft.Json;

namespace Brivitro.DataQuality.Services.JsonParsers;

/// <summary>
/// The JSON text of the data-quality columns: null or blank text reads as null, null writes as null.
/// </summary>
internal static class JsonParser
{
    public static T Deserialize<T>(string json) where T : class
        => string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<T>(json);

    public static string Serialize<T>(T value) where T : class
        => value == null ? null : JsonConvert.SerializeObject(value);
}
