/*
 * Two nullable flags for each login method: whether it is enabled and whether it is the default.
 */
namespace Brivitro.Repository.Services.Features.Configuration.DTO
{
    public class PostAuthenticationPropertiesDTO
    {
        public bool? IsOptionEnabled { get; set; }
        public bool? IsOptionDefault { get; set; }
    }
}
