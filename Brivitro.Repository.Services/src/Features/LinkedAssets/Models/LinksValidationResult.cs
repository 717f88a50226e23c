using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.Services.Features.LinkedAssets.Models
{
    /// <summary>
    /// The links that may be written and those rejected (unsupported type or missing object).
    /// </summary>
    public class LinksValidationResult
    {
        public IEnumerable<ILink> ValidLinks { get; }
        public IEnumerable<ILink> InvalidLinks { get; }

        public LinksValidationResult(IEnumerable<ILink> validLinks, IEnumerable<ILink> invalidLinks)
        {
            ValidLinks = validLinks;
            InvalidLinks = invalidLinks;
        }
    }
}
