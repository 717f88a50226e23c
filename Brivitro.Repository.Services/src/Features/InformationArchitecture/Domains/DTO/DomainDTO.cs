/*
 * Domain DTO; adds nothing to the shared information-architecture object DTO.
 */
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;

public class DomainDTO : InformationArchitectureObjectDTO
{
}
