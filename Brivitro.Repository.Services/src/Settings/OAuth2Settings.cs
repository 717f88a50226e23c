/*
 * Holds one flag, ForceHttps, which can be set only during initialization.
 */
namespace Brivitro.Repository.Services.Settings;

public class OAuth2Settings
{
    public bool ForceHttps { get; init; }
}
