/*
 * Adds a LINQ-style projection from ClassifiedData entities to ClassifiedDataDTO objects.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Classification.Builders;
using Brivitro.Repository.Services.Features.Classification.DTO;

namespace Brivitro.Repository.Services.Features.Classification.Extensions
{
    using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
    public static class ClassifiedDataDTOExtensions
    {
        public static IEnumerable<ClassifiedDataDTO> SelectDTO(this IEnumerable<ClassifiedData> source, IEnumerable<CustomFields> customFieldsDefinitions = null)
        {
            // Deferred, so nothing runs until enumeration. Each item then gets a fresh builder,
            // and the optional definitions, null by default, reach every Build call unchanged.
            return source.Select(x =>
                new ClassifiedDataDTOBuilder()
                    .Build(x, customFieldsDefinitions));
        }
    }
}
