/*
 * Maps a glossary term type create request onto a new GlossaryTermTypes entity: Name becomes the
 * Title and, upper-cased, the Code, while ListName and IconId are copied as given, e.g. Name
 * "Acronym" gives Code "ACRONYM".
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;

namespace Brivitro.Repository.Services.Features.GlossaryEntryType.Converters
{
    public static class GlossaryTermTypesConverter
    {
        public static GlossaryTermTypes Convert(GlossaryTermTypeCreateDTO glossaryEntryTypeCreateDTO)
        {
            return new GlossaryTermTypes
            {
                Title = glossaryEntryTypeCreateDTO.Name,
                Code = glossaryEntryTypeCreateDTO.Name.ToUpper(),
                ListName = glossaryEntryTypeCreateDTO.ListName,
                IconId = glossaryEntryTypeCreateDTO.IconId
            };
        }
    }
}
