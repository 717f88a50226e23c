/*
 * Holds a domain item's base information, its plain description and whether it is view-only.
 */
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;

public class DomainItemDTO
{
    public BaseInformationArchitectureObjectDTO BaseInformation { get; init; }
    public PlainDescriptionDTO Description { get; init; }
    public bool IsViewableOnly { get; init; }
}
