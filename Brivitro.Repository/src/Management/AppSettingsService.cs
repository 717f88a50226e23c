using System.Text.Json;
using System.Text.Json.Nodes;
using Brivitro.Repository.Interfaces;
using Brivitro.Settings.Cryptography;

namespace Brivitro.Repository.Management;

/// <summary>
/// Writes the repository connection string, encrypted as the application reads it, into DefaultConnection of the
/// appsettings.json beside the application's binaries (the file the host reads and reloads on change).
/// </summary>
public class AppSettingsService : IAppSettingsService
{
    public const string APP_SETTINGS_FILE_NAME = "appsettings.json";
    private const string DEFAULT_CONNECTION = "DefaultConnection";
    private const string CONNECTION_STRING = "ConnectionString";

    private readonly string appSettingsPath;

    public AppSettingsService() : this(Path.Combine(AppContext.BaseDirectory, APP_SETTINGS_FILE_NAME))
    {
    }

    public AppSettingsService(string appSettingsPath)
    {
        this.appSettingsPath = appSettingsPath;
    }

    public void ChangeConfigConnectionString(string connectionString)
    {
        var settings = File.Exists(appSettingsPath)
            ? JsonNode.Parse(File.ReadAllText(appSettingsPath)) as JsonObject ?? new JsonObject()
            : new JsonObject();
        if (settings[DEFAULT_CONNECTION] is not JsonObject defaultConnection)
        {
            defaultConnection = new JsonObject();
            settings[DEFAULT_CONNECTION] = defaultConnection;
        }

        defaultConnection[CONNECTION_STRING] = SimpleAES.GetEncrypted(connectionString);
        File.WriteAllText(appSettingsPath, settings.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
    }
}
