/*
 * Both methods run the script through a SqlInterpreter, discard its text output to
 * TextWriter.Null, and keep only Query statements. Each call parses the script again. The results
 * are lazy projections over the materialised query list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.Application.Features.Parser.Services.Interfaces;
using Brivitro.Persistence.Features.Columns.Models;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Brivitro.Application.Features.Parser.Services;

internal class SqlScriptParser : ISqlScriptParser
{
    public IEnumerable<string> ParseTables(SqlLanguage sqlLanguage, string script)
    {
        var queries = new SqlInterpreter(script, TextWriter.Null, sqlLanguage).GetStatements().OfType<Query>().ToList();
        // Only queries with at least one select contribute tables. A name is null when a table or
        // its identifier is missing. Distinct uses default string equality, so names differing
        // only in case stay separate.
        var tables = queries.Where(query => query.Selects.Count > 0).SelectMany(query => query.Tables).Select(table => table?.Identifier?.Name);

        return tables.Distinct();
    }

    public IEnumerable<ColumnAndTableName> ParseColumns(SqlLanguage sqlLanguage, string script)
    {
        var queries = new SqlInterpreter(script, TextWriter.Null, sqlLanguage).GetStatements().OfType<Query>().ToList();
        // Each column's table is taken from the first table reference of its first source column,
        // giving null when either is absent. Repeated columns are not de-duplicated.
        var columnsAndTables = queries.Where(query => query.ResultColumns.Count > 0).SelectMany(query => query.ResultColumns)
            .Select(column => new ColumnAndTableName
            {
                ColumnName = column.Name,
                TableName = column.Source.Columns.FirstOrDefault()?.Source.TableRefs.FirstOrDefault()?.Identifier?.Name
            });

        return columnsAndTables;
    }
}
