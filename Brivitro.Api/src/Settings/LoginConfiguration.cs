
/*
 * Login options. AllowMultipleSessions is init-only and fixed after construction.
 */
namespace Brivitro.Api.Settings
{
    public class LoginConfiguration
    {
        public bool AllowMultipleSessions { get; init; }
    }
}
