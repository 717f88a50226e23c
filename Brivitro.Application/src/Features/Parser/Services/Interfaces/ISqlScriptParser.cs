/*
 * Parses an SQL script in a given dialect into the table names it uses, or into column and table
 * name pairs.
 */
using System.Collections.Generic;
using Brivitro.Persistence.Features.Columns.Models;
using Parsers.Domain;

namespace Brivitro.Application.Features.Parser.Services.Interfaces;
public interface ISqlScriptParser
{
    IEnumerable<string> ParseTables(SqlLanguage sqlLanguage, string script);

    IEnumerable<ColumnAndTableName> ParseColumns(SqlLanguage sqlLanguage, string script);
}
