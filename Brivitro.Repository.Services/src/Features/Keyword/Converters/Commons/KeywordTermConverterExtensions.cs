/*
 * Turns the glossary-term part of a keyword row into a term DTO that nests the term type's icon
 * and title. It returns null when the row is missing or lacks a term id or icon id.
 */
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

namespace Brivitro.Repository.Services.Features.Keyword.Converters.Commons
{
    public static class KeywordTermConverterExtensions
    {
        public static KeywordTermDTO ConvertToDTO(this KeywordTerm keywordTerm)
        {
            // Returning null lets the keyword converters in this document leave KeywordTerm empty
            // for items that have no usable term.
            if (!IsValid(keywordTerm))
            {
                return null;
            }

            return new KeywordTermDTO
            {
                Id = keywordTerm.GlossaryTermId,
                DisplayName = keywordTerm.GlossaryTermTitle,
                Type = new KeywordTermTypeDTO
                {
                    IconId = keywordTerm.GlossaryIconId,
                    DisplayName = keywordTerm.GlossaryTypeTitle
                }
            };
        }

        /// <summary>
        /// Titles are not checked; a row with both ids but no titles still converts.
        /// </summary>
        private static bool IsValid(KeywordTerm keywordTerm)
        {
            return keywordTerm is not null
                && keywordTerm.GlossaryTermId is not null
                && keywordTerm.GlossaryIconId is not null;
        }
    }
}
