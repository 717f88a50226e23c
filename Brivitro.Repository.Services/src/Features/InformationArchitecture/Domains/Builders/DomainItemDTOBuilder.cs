/*
 * Turns a domain entity into a DomainItemDTO by pairing the shared base identity fields with a
 * plain description, using the single view-only flag for both the result and the description call.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;
using Brivitro.Repository.Services.Services;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Builders;
using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;

public static class DomainItemDTOBuilder
{
    /// <summary>
    /// The description is made editable only when the domain is not view-only.
    /// </summary>
    public static DomainItemDTO Build(Domains domain, bool isViewableOnly)
    {
        // The same isViewableOnly value is stored on the result and passed negated to the
        // description lookup, so the item's view-only flag and its description's editability
        // always come from one input.
        return new DomainItemDTO
        {
            IsViewableOnly = isViewableOnly,
            BaseInformation = new BaseInformationArchitectureObjectDTO(domain),
            Description = PlainDescriptionService.GetPlainDescription(domain.DescriptionPlain, !isViewableOnly),
        };
    }
}
