/*
 * Builds the keyword search result for a column from one flat query row. The column, its parent
 * table and that table's database are nested into DTOs. The linked glossary term goes through the
 * shared term converter. Display names append a title in parentheses only when one exists.
 */
using Brivitro.Repository.Services.Features.Keyword.Converters.Commons;
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Common;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Brivitro.Application.Common.Tools;

namespace Brivitro.Repository.Services.Features.Keyword.Converters
{
    public static class KeywordColumnConverterExtensions
    {
        public static KeywordColumnStructureDTO ConvertToDTO(this KeywordColumn keywordColumn)
        {
            return new KeywordColumnStructureDTO
            {
                Id = keywordColumn.ColumnId,
                Name = keywordColumn.ColumnName,
                DataTypeDisplay = !string.IsNullOrEmpty(keywordColumn.ColumnDataLength) ? $"{keywordColumn.ColumnDataType} ({keywordColumn.ColumnDataLength})" : keywordColumn.ColumnDataType,
                DisplayName = !string.IsNullOrEmpty(keywordColumn.ColumnTitle) ? $"{keywordColumn.ColumnName} ({keywordColumn.ColumnTitle})" : keywordColumn.ColumnName,
                Type = TypeService.GetType("COLUMN", keywordColumn.ColumnType),
                Class = ClassService.GetClass("COLUMN"),
                ParentDatabaseObject = new ParentDatabaseObject
                {
                    Id = keywordColumn.TableId,
                    Name = keywordColumn.TableName,
                    DisplayName = !string.IsNullOrEmpty(keywordColumn.TableTitle) ? $"{keywordColumn.TableName} ({keywordColumn.TableTitle})" : keywordColumn.TableName,
                    DisplayNameWithoutTitle = keywordColumn.TableName,
                    Type = TypeService.GetType(keywordColumn.TableType, keywordColumn.TableSubtype),
                    Class = ClassService.GetClass(keywordColumn.TableType),
                    Database = new DatabaseKeywordDTO
                    {
                        Id = keywordColumn.DatabaseId,
                        DisplayName = keywordColumn.DatabaseName,
                        Title = keywordColumn.DatabaseName,
                        Dbms = DbmsService.GetDbms(keywordColumn.DatabaseType),
                        Class = ClassService.GetClass(keywordColumn.DatabaseClass)
                    }
                },
                KeywordTerm = KeywordTermConverterExtensions.ConvertToDTO(keywordColumn),
                TagTitle = keywordColumn.TagTitle
            };
        }
    }
}
