// Stand-in for Parsers.SqlInterpreter of the outside SQL-parser library (not served): splits a script into
// statements and, for SELECT statements, finds the tables read (FROM/JOIN) and the result columns with the
// tables they come from. Quoting with "", [] and `` is understood; the dialect only selects the quote forms.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers
{
    public class SqlInterpreter
    {
        private const string Name = @"(?:""[^""]+""|\[[^\]]+\]|`[^`]+`|[A-Za-z_#@][\w$#@]*)";
        private static readonly Regex TableRegex = new Regex(
            @"\b(?:FROM|JOIN)\s+(?<name>" + Name + @"(?:\s*\.\s*" + Name + @")*)(?:\s+(?:AS\s+)?(?<alias>(?!(?:ON|WHERE|JOIN|INNER|LEFT|RIGHT|FULL|CROSS|OUTER|GROUP|ORDER|UNION|HAVING|LIMIT|WITH)\b)" + Name + "))?",
            RegexOptions.IgnoreCase);
        private static readonly Regex ColumnRegex = new Regex(
            @"^(?:(?<qualifier>" + Name + @")\s*\.\s*)?(?<column>" + Name + @"|\*)(?:\s+(?:AS\s+)?(?<alias>" + Name + "))?$",
            RegexOptions.IgnoreCase);

        private readonly string script;
        private readonly TextWriter output;
        private readonly SqlLanguage language;

        public SqlInterpreter(string script, TextWriter output, SqlLanguage language)
        {
            this.script = script ?? string.Empty;
            this.output = output ?? TextWriter.Null;
            this.language = language;
        }

        public IEnumerable<Statement> GetStatements()
        {
            foreach (var text in SplitTopLevel(StripComments(script), ';').Select(x => x.Trim()).Where(x => x.Length > 0))
            {
                if (Regex.IsMatch(text, @"^\(*\s*(SELECT|WITH)\b", RegexOptions.IgnoreCase))
                {
                    yield return ParseQuery(text);
                }
                else
                {
                    output.WriteLine($"Skipped a statement that is not a query ({language}).");
                    yield return new OtherStatement { Text = text };
                }
            }
        }

        private static Query ParseQuery(string text)
        {
            var query = new Query { Text = text };
            foreach (Match match in TableRegex.Matches(text))
            {
                var parts = SplitTopLevel(match.Groups["name"].Value, '.').Select(Unquote).ToList();
                query.Tables.Add(new TableRef
                {
                    Identifier = new Identifier(parts.Last()),
                    Alias = match.Groups["alias"].Success ? Unquote(match.Groups["alias"].Value) : null
                });
            }

            foreach (Match select in Regex.Matches(text, @"\bSELECT\s+(?:DISTINCT\s+|ALL\s+|TOP\s*\(?\d+\)?\s+)*(?<list>.*?)\s+FROM\b|\bSELECT\s+(?<list>.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                query.Selects.Add(select.Value);
                if (query.Selects.Count > 1) continue; // result columns come from the first select block
                foreach (var item in SplitTopLevel(select.Groups["list"].Value, ',').Select(x => x.Trim()))
                {
                    var column = ColumnRegex.Match(item);
                    var result = new ResultColumn();
                    if (!column.Success)
                    {
                        var alias = Regex.Match(item, @"\s(?:AS\s+)?(?<alias>" + Name + @")\s*$", RegexOptions.IgnoreCase);
                        result.Name = alias.Success ? Unquote(alias.Groups["alias"].Value) : item;
                        query.ResultColumns.Add(result);
                        continue;
                    }

                    var name = Unquote(column.Groups["column"].Value);
                    result.Name = column.Groups["alias"].Success ? Unquote(column.Groups["alias"].Value) : name;
                    var source = new SourceColumn { Name = name };
                    if (column.Groups["qualifier"].Success)
                    {
                        var qualifier = Unquote(column.Groups["qualifier"].Value);
                        source.Source.TableRefs.AddRange(query.Tables.Where(t =>
                            string.Equals(t.Alias ?? t.Identifier.Name, qualifier, StringComparison.OrdinalIgnoreCase)
                            || string.Equals(t.Identifier.Name, qualifier, StringComparison.OrdinalIgnoreCase)).Take(1));
                    }
                    else if (query.Tables.Count == 1)
                    {
                        source.Source.TableRefs.Add(query.Tables[0]);
                    }

                    result.Source.Columns.Add(source);
                    query.ResultColumns.Add(result);
                }
            }

            return query;
        }

        private static string StripComments(string text)
        {
            return Regex.Replace(text, @"--[^\r\n]*|/\*.*?\*/", " ", RegexOptions.Singleline);
        }

        /// <summary>Splits on the separator outside brackets, parentheses and quotes.</summary>
        private static List<string> SplitTopLevel(string text, char separator)
        {
            var result = new List<string>();
            int depth = 0, start = 0;
            char quote = '\0';
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; continue; }
                if (c == '\'' || c == '"' || c == '`') quote = c;
                else if (c == '[') quote = ']';
                else if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (c == separator && depth == 0) { result.Add(text.Substring(start, i - start)); start = i + 1; }
            }

            result.Add(text.Substring(start));
            return result;
        }

        private static string Unquote(string name)
        {
            name = name.Trim();
            if (name.Length > 1 && (name[0] == '"' || name[0] == '[' || name[0] == '`')) return name.Substring(1, name.Length - 2);
            return name;
        }
    }
}
