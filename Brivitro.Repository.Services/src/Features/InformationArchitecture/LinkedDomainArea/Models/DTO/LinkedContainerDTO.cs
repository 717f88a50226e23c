/*
 * Linked container DTO: the base id, title, display name and type, plus a description, an object
 * type string and badge definitions.
 */
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.DTO;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO
{
    public class LinkedContainerDTO : BaseInformationArchitectureObjectDTO
    {
        public string Description { get; set; }
        public string ObjectType { get; set; }
        public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
    }
}
