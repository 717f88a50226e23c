/*
 * Holds an enabled flag and token, settable only during initialization.
 */
namespace Brivitro.Repository.Services.Features.Configuration.DTO
{
    public class ApiSettingsDTO
    {
        public bool Enabled { get; init; }
        public string Token { get; init; }
    }
}
