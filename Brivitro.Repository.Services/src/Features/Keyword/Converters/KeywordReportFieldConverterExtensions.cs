/*
 * Builds the keyword search result for a report field from a flat query row. The field is treated
 * like a column, and its parent object is the report, nested together with the report's database.
 * The linked glossary term goes through the shared term converter, which returns null if the term
 * id or icon id is absent.
 */
using Brivitro.Repository.Services.Features.Keyword.Converters.Commons;
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Brivitro.Application.Common.Tools;

namespace Brivitro.Repository.Services.Features.Keyword.Converters
{
    public static class KeywordReportFieldConverterExtensions
    {
        public static KeywordReportFieldDTO ConvertToDTO(this KeywordReportField keywordReportField)
        {
            return new KeywordReportFieldDTO
            {
                Id = keywordReportField.ColumnId,
                Name = keywordReportField.ColumnName,
                DisplayName = !string.IsNullOrEmpty(keywordReportField.ColumnTitle) ? $"{keywordReportField.ColumnName} ({keywordReportField.ColumnTitle})" : keywordReportField.ColumnName,
                DisplayNameWithoutTitle = keywordReportField.ColumnName,
                Type = TypeService.GetType("COLUMN", keywordReportField.ColumnType),
                Class = ClassService.GetClass("COLUMN"),
                ParentDatabaseObject = new ParentDatabaseObject
                {
                    Id = keywordReportField.ReportId,
                    Name = keywordReportField.ReportName,
                    DisplayName = !string.IsNullOrEmpty(keywordReportField.ReportTitle) ? $"{keywordReportField.ReportName} ({keywordReportField.ReportTitle})" : keywordReportField.ReportName,
                    DisplayNameWithoutTitle = keywordReportField.ReportName,
                    Type = TypeService.GetType(keywordReportField.ReportType, keywordReportField.ReportSubtype),
                    Class = ClassService.GetClass(keywordReportField.ReportType),
                    Database = new DatabaseKeywordDTO
                    {
                        Id = keywordReportField.DatabaseId,
                        DisplayName = keywordReportField.DatabaseName,
                        Title = keywordReportField.DatabaseName,
                        Dbms = DbmsService.GetDbms(keywordReportField.DatabaseType),
                        Class = ClassService.GetClass(keywordReportField.DatabaseClass)
                    }
                },
                KeywordTerm = KeywordTermConverterExtensions.ConvertToDTO(keywordReportField),
                TagTitle = keywordReportField.TagTitle
            };
        }
    }
}
