/*
 * Holds one optional URL value as a settable property.
 */
namespace Brivitro.Repository.Services.Settings;

public class ClientSettings
{
    public string? Url { get; set; }
}
