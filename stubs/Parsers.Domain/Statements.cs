// Stand-in for the statement model of the outside SQL-parser library (Parsers.Domain / Parsers.Domain.Statements,
// not served): the members that Brivitro's script parser (SqlScriptParser in Brivitro.Application) reads from a parsed query.
using System.Collections.Generic;

namespace Parsers.Domain
{
    public class Identifier
    {
        public Identifier(string name) { Name = name; }

        /// <summary>The object name without schema and without quotes.</summary>
        public string Name { get; }
    }

    public class TableRef
    {
        public Identifier Identifier { get; set; }

        /// <summary>The alias given in FROM/JOIN, or null.</summary>
        public string Alias { get; set; }
    }

    public class ColumnOrigin
    {
        /// <summary>The tables the column may come from (one when the column is qualified or the query reads one table).</summary>
        public List<TableRef> TableRefs { get; } = new List<TableRef>();
    }

    public class SourceColumn
    {
        public string Name { get; set; }
        public ColumnOrigin Source { get; } = new ColumnOrigin();
    }

    public class ColumnSource
    {
        /// <summary>The table columns that the result column is read from.</summary>
        public List<SourceColumn> Columns { get; } = new List<SourceColumn>();
    }

    public class ResultColumn
    {
        /// <summary>The alias, else the column's own name.</summary>
        public string Name { get; set; }
        public ColumnSource Source { get; } = new ColumnSource();
    }
}

namespace Parsers.Domain.Statements
{
    public abstract class Statement
    {
        public string Text { get; set; }
    }

    /// <summary>A SELECT statement: its select blocks (UNION parts), the tables it reads and its result columns.</summary>
    public class Query : Statement
    {
        public List<string> Selects { get; } = new List<string>();
        public List<TableRef> Tables { get; } = new List<TableRef>();
        public List<ResultColumn> ResultColumns { get; } = new List<ResultColumn>();
    }

    /// <summary>Any statement other than a query.</summary>
    public class OtherStatement : Statement
    {
    }
}
