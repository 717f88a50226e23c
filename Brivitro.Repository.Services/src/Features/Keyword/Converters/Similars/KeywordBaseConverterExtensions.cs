/*
 * Wraps a keyword and its count from a similar-keywords query row into a DTO through its
 * constructor.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Similars;

namespace Brivitro.Repository.Services.Features.Keyword.Converters.Similars
{
    public static class KeywordBaseConverterExtensions
    {
        public static KeywordBaseDTO ConvertToDTO(this KeywordSimple keywordSimple)
        {
            // A null row throws here, since its members are read without a check.
            return new KeywordBaseDTO(keywordSimple.Keyword, keywordSimple.Count);
        }
    }
}
