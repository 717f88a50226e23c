/*
 * Adds a SelectDTO extension that maps a sequence of classificator entities to DTOs, one builder
 * per entity.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Classification.Builders;
using Brivitro.Repository.Services.Features.Classification.DTO;

namespace Brivitro.Repository.Services.Features.Classification.Extensions
{
    public static class ClassificatorDTOExtensions
    {
        /// <summary>
        /// Builds each DTO lazily through ClassificatorDTOBuilder.Default as the result is
        /// enumerated.
        /// </summary>
        public static IEnumerable<ClassificatorDTO> SelectDTO(this IEnumerable<Classificators> source)
        {
            // A new builder is created for each element, so no builder state is shared between
            // entities.
            return source.Select(x =>
                new ClassificatorDTOBuilder()
                    .Default(x));
        }
    }
}
