/*
 * Builds a DomainDTO from a Domains entity. It passes the entity and its DomainId to the shared
 * information-architecture builder base, which does the mapping.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.InformationArchitecture.Builders;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;

namespace Brivitro.Repository.Services.Features.Domains.Builders
{
    using Domains = Brivitro.Repository.EntityFrameworkModel.Models.Domains;
    public class DomainDTOBuilder : InformationArchitectureObjectDTOBuilder<DomainDTO, Domains>
    {
        public DomainDTOBuilder(Domains domaniEntity) : base(domaniEntity, domaniEntity.DomainId)
        {
        }
    }
}
