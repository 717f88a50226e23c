// Stands in for the Sieve package (not served here): one parsed filter term and one parsed sort term.
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Sieve.Models
{
    public enum FilterOperator
    {
        Equals,
        GreaterThan,
        LessThan,
        GreaterThanOrEqualTo,
        LessThanOrEqualTo,
        Contains,
        StartsWith,
        EndsWith
    }

    /// <summary>
    /// "Names Operator Values": names are one name or several joined by '|' (optionally in
    /// parentheses), values are joined by '|'; "\|" and "\," stand for a literal '|' and ','.
    /// A leading '!' negates the operator, a trailing '*' makes it case-insensitive.
    /// </summary>
    public class FilterTerm
    {
        // Longest first, so that "==*" wins over "==" and ">=" over ">".
        private static readonly Regex OperatorPattern = new Regex(string.Join("|",
            new[] { "!_-=*", "!@=*", "!_=*", "_-=*", "!_-=", "==*", "!=*", "@=*", "_=*", "!@=", "!_=", "_-=", "==", "!=", ">=", "<=", "@=", "_=", ">", "<" }
                .Select(Regex.Escape)));

        private static readonly Regex UnescapedPipe = new Regex(@"(?<!\\)\|");

        public FilterTerm(string filter)
        {
            Match match = OperatorPattern.Match(filter);
            string names = match.Success ? filter.Substring(0, match.Index) : filter;
            Names = names.Trim().TrimStart('(').TrimEnd(')').Split('|')
                .Select(name => name.Trim()).Where(name => name.Length != 0).ToArray();
            Operator = match.Success ? match.Value : string.Empty;
            string values = match.Success ? filter.Substring(match.Index + match.Length) : string.Empty;
            Values = values.Length == 0
                ? Array.Empty<string>()
                : UnescapedPipe.Split(values).Select(value => value.Replace(@"\|", "|").Replace(@"\,", ",")).ToArray();

            OperatorIsCaseInsensitive = Operator.EndsWith('*');
            OperatorIsNegated = Operator.StartsWith('!');
            ParsedOperator = Operator.TrimStart('!').TrimEnd('*') switch
            {
                "=" or "==" => FilterOperator.Equals,
                ">" => FilterOperator.GreaterThan,
                "<" => FilterOperator.LessThan,
                ">=" => FilterOperator.GreaterThanOrEqualTo,
                "<=" => FilterOperator.LessThanOrEqualTo,
                "@=" => FilterOperator.Contains,
                "_=" => FilterOperator.StartsWith,
                "_-=" => FilterOperator.EndsWith,
                _ => FilterOperator.Equals
            };
        }

        public string[] Names { get; }

        public string Operator { get; }

        public string[] Values { get; }

        /// <summary>The operator without its '!' and '*'; "!=" is a negated <see cref="FilterOperator.Equals"/>.</summary>
        public FilterOperator ParsedOperator { get; }

        public bool OperatorIsNegated { get; }

        public bool OperatorIsCaseInsensitive { get; }
    }

    public class SortTerm
    {
        public string Name { get; set; }

        public bool Descending { get; set; }
    }
}
