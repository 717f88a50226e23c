/*
 * Carries one flag saying whether Windows authentication is supported.
 */
namespace Brivitro.Repository.Services.DTO
{
    public class PlatformInfoDTO
    {
        public bool WindowsAuthSupport { get; set; }
    }
}
