/*
 * Converts detailed glossary-term rows into DTOs. Each DTO wraps the basic term DTO together with
 * the term's plain description and the database it belongs to.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.Services.Features.Keyword.Converters.Commons;
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;

namespace Brivitro.Repository.Services.Features.Keyword.Converters
{
    public static class KeywordTermDetailedConverterExtensions
    {
        public static IEnumerable<KeywordTermDetailedDTO> ConvertToKeywordTermDetailedDTOs(this IEnumerable<KeywordTermDetailed> keywordTermsDetailed)
        {
            // Select is deferred: each row is converted only when the result is enumerated, and
            // again on every enumeration.
            return keywordTermsDetailed.Select(ktd => ConvertToKeywordTermDetailedDTO(ktd));
        }

        public static KeywordTermDetailedDTO ConvertToKeywordTermDetailedDTO(this KeywordTermDetailed keywordTermDetailed)
        {
            return new KeywordTermDetailedDTO
            {
                KeywordTermDTO = keywordTermDetailed.ConvertToDTO(),
                DescriptionPlain = keywordTermDetailed.DescriptionPlain,
                DatabaseDisplayName = keywordTermDetailed.DatabaseTitle,
                DatabaseId = keywordTermDetailed.DatabaseId
            };
        }
    }
}
