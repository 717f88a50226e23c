/*
 * Builds the keyword search result for a report from a flat query row. The report's database is
 * nested inside it, and its linked glossary term is converted by the shared term converter.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Brivitro.Repository.Services.Features.Keyword.Converters.Commons;
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Common;
using Brivitro.Application.Common.Tools;

namespace Brivitro.Repository.Services.Features.Keyword.Converters
{
    public static class KeywordReportConverterExtensions
    {
        public static KeywordReportDTO ConvertToDTO(this KeywordReport keywordReport)
        {
            return new KeywordReportDTO
            {
                Id = keywordReport.ReportId,
                Name = keywordReport.ReportName,
                DisplayName = !string.IsNullOrEmpty(keywordReport.ReportTitle) ? $"{keywordReport.ReportName} ({keywordReport.ReportTitle})" : keywordReport.ReportName,
                DisplayNameWithoutTitle = keywordReport.ReportName,
                Type = TypeService.GetType(keywordReport.ReportType, keywordReport.ReportSubtype),
                Class = ClassService.GetClass(keywordReport.ReportType),
                Database = new DatabaseKeywordDTO
                {
                    Id = keywordReport.DatabaseId,
                    DisplayName = keywordReport.DatabaseName,
                    Title = keywordReport.DatabaseName,
                    Dbms = DbmsService.GetDbms(keywordReport.DatabaseType),
                    Class = ClassService.GetClass(keywordReport.DatabaseClass)
                },
                KeywordTerm = KeywordTermConverterExtensions.ConvertToDTO(keywordReport),
                TagTitle = keywordReport.TagTitle
            };
        }
    }
}
