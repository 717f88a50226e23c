/*
 * Builds an AreaDTO from an Areas entity on top of the generic information-architecture builder,
 * with AreaId as the DTO id. JoinDomain fills Domain using a domain builder and the domain's own
 * Type. JoinParents climbs ParentArea recursively and keeps only each ancestor's id, title and
 * further parent. Every method returns the builder for chaining.
 */
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using Brivitro.Repository.Services.Features.Domains.Builders;
using Brivitro.Repository.Services.Features.InformationArchitecture.Builders;

namespace Brivitro.Repository.Services.Features.Areas.Builders
{
    public class AreaDTOBuilder : InformationArchitectureObjectDTOBuilder<AreaDTO, global::Brivitro.Repository.EntityFrameworkModel.Models.Areas>
    {
        public AreaDTOBuilder(global::Brivitro.Repository.EntityFrameworkModel.Models.Areas areaEntity) : base(areaEntity, areaEntity.AreaId)
        {
        }

        public AreaDTOBuilder JoinDomain()
        {
            DomainDTOBuilder builder = new(entity.Domain);
            result.Domain = builder.BuildDefault(entity.Domain.Type).GetDTO();

            return this;
        }

        public AreaDTOBuilder JoinParents()
        {
            // The recursion stops at a root area, e.g. for A above B above C, C gets B, B gets A,
            // and A's ParentArea stays null.
            if (entity.ParentArea == null)
            {
                return this;
            }

            AreaDTO builder = new AreaDTOBuilder(entity.ParentArea)
                .JoinParents()
                .BuildDefault(entity.ParentArea.Domain.Type)
                .GetDTO();

            result.ParentArea = new ParentAreaDTO()
            {
                Id = builder.Id,
                Title = builder.Title,
                DisplayName = builder.Title,
                ParentArea = builder.ParentArea,
            };

            return this;
        }
    }
}
