/*
 * Projects custom field entities to definition DTOs, with a new CustomFieldDefinitionDTOBuilder
 * for each entity. Select is deferred, so the building happens only when the result is enumerated.
 */
using Brivitro.Application.Features.CustomFields.Builders;
using Brivitro.Persistence.Features.CustomFields.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.CustomFields.Extensions
{
    public static class CustomFieldDefinitionDTOExtensions
    {
        public static IEnumerable<CustomFieldDefinitionDTO> SelectDTO(this IEnumerable<Repository.EntityFrameworkModel.Models.CustomFields> source)
        {
            return source.Select(x => new CustomFieldDefinitionDTOBuilder().Build(x));
        }
    }
}
