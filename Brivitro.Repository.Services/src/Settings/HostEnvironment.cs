/*
 * Carries one settable boolean flag, IsDocker, for the host environment.
 */
namespace Brivitro.Repository.Services.Settings;

public class HostEnvironment
{
    public bool IsDocker { get; set; }
}
