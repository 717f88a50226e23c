/*
 * Copies the last full and last incremental reload values of keywords into a DTO.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Statistics;

namespace Brivitro.Repository.Services.Features.Keyword.Converters.Statistics
{
    public static class KeywordReloadInfoConverterExtensions
    {
        public static KeywordReloadInfoDTO ConvertToDTO(this KeywordReloadInfo keywordReloadInfo)
        {
            // A null row yields a null DTO instead of an exception, so callers must handle an
            // absent reload record.
            if (keywordReloadInfo is null)
            {
                return null;
            }

            return new KeywordReloadInfoDTO
            {
                LastFullReload = keywordReloadInfo.LastFullReload,
                LastIncrementalReload = keywordReloadInfo.LastIncrementalReload
            };
        }
    }
}
