/*
 * Adds a SelectErdDTO extension to the Areas entity that builds its ERD DTO through a new
 * AreaErdDTOBuilder on each call.
 */
using Brivitro.Repository.Services.Features.ERD.Builders;
using Brivitro.Repository.Services.Features.ERD.DTO;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Extensions
{
    public static class AreaExtensions
    {
        public static AreaErdDTO SelectErdDTO(this global::Brivitro.Repository.EntityFrameworkModel.Models.Areas source)
        {
            return new AreaErdDTOBuilder().Build(source);
        }
    }
}
