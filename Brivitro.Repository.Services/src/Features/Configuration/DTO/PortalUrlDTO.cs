/*
 * Record wrapping one portal URL string, with a constructor marking it required for validation and
 * a deconstructor for positional unpacking.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Configuration.DTO
{
    public record PortalUrlDTO
    {
        public PortalUrlDTO([Required] string PortalUrl)
        {
            this.PortalUrl = PortalUrl;
        }

        public string PortalUrl { get; init; }

        public void Deconstruct(out string PortalUrl)
        {
            PortalUrl = this.PortalUrl;
        }
    }
}
