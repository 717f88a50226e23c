/*
 * Builds the keyword search result for a table from a flat query row. The table's database is
 * nested inside it, and its glossary term is converted by the shared term converter.
 */
using Brivitro.Repository.Services.Features.Keyword.Converters.Commons;
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Brivitro.Application.Common.Tools;

namespace Brivitro.Repository.Services.Features.Keyword.Converters
{
    public static class KeywordTableConverterExtensions
    {
        public static KeywordTableDTO ConvertToDTO(this KeywordTable keywordTable)
        {
            return new KeywordTableDTO
            {
                Id = keywordTable.TableId,
                Name = keywordTable.TableName,
                DisplayName = !string.IsNullOrEmpty(keywordTable.TableTitle) ? $"{keywordTable.TableName} ({keywordTable.TableTitle})" : keywordTable.TableName,
                DisplayNameWithoutTitle = keywordTable.TableName,
                Type = TypeService.GetType(keywordTable.TableType, keywordTable.TableSubtype),
                Class = ClassService.GetClass(keywordTable.TableType),
                Database = new DatabaseKeywordDTO
                {
                    Id = keywordTable.DatabaseId,
                    DisplayName = keywordTable.DatabaseName,
                    Title = keywordTable.DatabaseName,
                    Dbms = DbmsService.GetDbms(keywordTable.DatabaseType),
                    Class = ClassService.GetClass(keywordTable.DatabaseClass)
                },
                KeywordTerm = KeywordTermConverterExtensions.ConvertToDTO(keywordTable),
                TagTitle = keywordTable.TagTitle
            };
        }
    }
}
