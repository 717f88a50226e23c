/*
 * Screens plain SQL text with regular-expression heuristics. IsSelectSafe first strips non-empty
 * bracket-delimited identifiers, so a name like [update] cannot trip the keyword check, and then
 * rejects text containing any listed modifying keyword as a whole word. IsSelectCrossDatabase
 * looks at each FROM, JOIN or INTO followed by a dotted name and reports whether the leading part
 * names something other than the given database or an accepted schema. Both methods are
 * independent and keep no state between calls.
 */
namespace Brivitro.Shared.Tools
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Linq;

    public static class PlainSqlValidator
    {
        /// <summary>
        /// Schema names accepted as the first part of a two-part name in IsSelectCrossDatabase,
        /// compared case-insensitively.
        /// </summary>
        private readonly static string[] defaultSchemas = { "dbo", "scheduler" };

        /// <summary>
        /// Each entry is joined unescaped into a regex alternation, so entries must not contain
        /// regex metacharacters, and multi-word entries only match with exactly one space between
        /// the words.
        /// </summary>
        private readonly static string[] modifiers = new string[]{ "alter", "update", "delete",
                                                                "drop", "exec", "execute as",
                                                                "impersonate", "insert", "dump",
                                                                "exit", "execute", "create",
                                                                "commit", "backup", "restore",
                                                                "grant", "take ownership",
                                                                "revoke", "deny", "truncate",
                                                                "kill", "shutdown","raiserror",
                                                                "throw", "print", "delay",
                                                                "waitfor", "timer", "conversation",
                                                                "service", "contract", "set",
                                                                "dbcc" };

        public static bool IsSelectSafe(string sql, char openingBracket = '[', char closingBracket = ']')
        {
            // Null, empty or whitespace-only text is never treated as safe.
            if (string.IsNullOrWhiteSpace(sql))
            {
                return false;
            }
            // Also remove any validator white-listed patterns 
            sql = RemoveDelimitedIdentifiers(sql, openingBracket, closingBracket);

            // Matches are whole words, case-insensitive. For example, "SELECT * FROM t; DELETE
            // FROM t" matches "delete" and returns false, while a column named Update_Date does
            // not match, because the underscore is a word character and leaves no word boundary.
            Regex r = new Regex(@"\b(" + string.Join("|", modifiers) + @")\b", RegexOptions.IgnoreCase);
            return !r.IsMatch(sql);
        }

        /// <summary>
        /// Drops each bracket-delimited identifier, brackets included. Quoted text and comments are
        /// copied through unchanged, and are only scanned over so that a bracket inside them is not
        /// taken as an identifier.
        /// </summary>
        private static string RemoveDelimitedIdentifiers(string sql, char openingBracket, char closingBracket)
        {
            var builder = new StringBuilder(sql.Length);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == openingBracket)
                {
                    int end = i + 1;
                    while (end < sql.Length)
                    {
                        if (sql[end] == closingBracket)
                        {
                            // A doubled closing bracket is an escaped bracket inside the name, so
                            // scanning continues past both characters.
                            if (end + 1 < sql.Length && sql[end + 1] == closingBracket)
                            {
                                end += 2;
                                continue;
                            }
                            break;
                        }
                        end++;
                    }
                    // The identifier is removed only when a closing bracket was found and the name
                    // is non-empty. An unclosed "[" or an empty "[]" keeps its opening bracket,
                    // and the scan resumes at the next character.
                    if (end < sql.Length && end > i + 1)
                    {
                        i = end + 1;
                        continue;
                    }
                    builder.Append(c);
                    i++;
                    continue;
                }

                int skipEnd = i + 1;
                // A literal runs to the next identical quote character, or to the end if it is
                // unterminated. A doubled quote simply starts a new literal right after, giving
                // the same overall span.
                if (c == '\'' || c == '"')
                {
                    while (skipEnd < sql.Length && sql[skipEnd] != c)
                    {
                        skipEnd++;
                    }
                    skipEnd = Math.Min(skipEnd + 1, sql.Length);
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    // A line comment stops before the newline, so the newline is then handled as
                    // ordinary text.
                    skipEnd = sql.IndexOf('\n', i);
                    if (skipEnd < 0)
                    {
                        skipEnd = sql.Length;
                    }
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int depth = 1;
                    skipEnd = i + 2;
                    while (skipEnd < sql.Length && depth > 0)
                    {
                        if (skipEnd + 1 < sql.Length && sql[skipEnd] == '/' && sql[skipEnd + 1] == '*')
                        {
                            depth++;
                            skipEnd += 2;
                        }
                        else if (skipEnd + 1 < sql.Length && sql[skipEnd] == '*' && sql[skipEnd + 1] == '/')
                        {
                            depth--;
                            skipEnd += 2;
                        }
                        else
                        {
                            skipEnd++;
                        }
                    }
                }
                // Copies the literal, comment or single ordinary character unchanged and moves
                // past it.
                builder.Append(sql, i, skipEnd - i);
                i = skipEnd;
            }
            return builder.ToString();
        }

        /*
         * Detect attempts of SQL cross database query.
         * Uses simple regex queries to find each FROM, JOIN and INTO instances, and checks if database on left is the same as database indicated in datasource (connectionstring).
         * Returns true if any instance names a different database, ignoring the available schema list for two part names.
         */
        public static bool IsSelectCrossDatabase(string sql, string defaultDatabase)
        {
            // The first alternative matches three-part names, including db..table, and captures
            // the first part in group 1. Only when it fails does the second alternative match
            // two-part names into group 2. Because \w excludes spaces, bracketed names containing
            // spaces or other non-word characters are not matched at all.
            var crossDatabaseRegex = new Regex(@"\b(?:FROM|JOIN|INTO)\s+(\[?\w+\]?)\.(?:\[?\w+\]?)?\.\[?\w+\]?|\b(?:FROM|JOIN|INTO)\s+(\[?\w+\]?)\.\[?\w+\]?", RegexOptions.IgnoreCase);
            foreach (Match match in crossDatabaseRegex.Matches(sql))
            {
                // With defaultDatabase "Sales", "FROM Sales.dbo.Orders" passes, while "FROM
                // Other..Orders" makes the method return true.
                if (!string.IsNullOrEmpty(match.Groups[1].Value) && string.IsNullOrEmpty(match.Groups[2].Value))
                {
                    //3 part name
                    var database = match.Groups[1].Value.Trim('[', ']');
                    if (database.Equals(defaultDatabase, StringComparison.OrdinalIgnoreCase))
                    {
                        //Same database as indicated in connection
                        continue;
                    }
                    // Different database
                    return true;
                }
                else if (!string.IsNullOrEmpty(match.Groups[2].Value) && string.IsNullOrEmpty(match.Groups[1].Value))
                {
                    //2 part name
                    string databaseOrSchema = match.Groups[2].Value.Trim('[', ']');
                    // The first part of a two-part name may be a database or a schema. With
                    // defaultDatabase "Sales", "JOIN dbo.Orders" passes through the schema list,
                    // but "JOIN hr.Staff" returns true.
                    if (databaseOrSchema.Equals(defaultDatabase, StringComparison.OrdinalIgnoreCase))
                    {
                        //Same database as indicated in connection
                        continue;
                    }
                    else
                    {
                        //Different database or schema

                        // Accepted schemas
                        if (defaultSchemas.Contains(databaseOrSchema, StringComparer.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        return true;
                    }
                }
            }
            // This is also the result when no FROM, JOIN or INTO is followed by a dotted name.
            return false;
        }
    }

}
