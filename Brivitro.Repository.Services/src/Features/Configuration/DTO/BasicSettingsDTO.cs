/*
 * Holds the base URL and tracking flag as mutable settings.
 */
namespace Brivitro.Repository.Services.Features.Configuration.DTO
{
    public class BasicSettingsDTO
    {
        public string BaseUrl { get; set; }
        public bool AllowTracking { get; set; }
    }
}
