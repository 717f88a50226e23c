// Stands in for the Sieve package (not served here): the request's filters, sorts and paging, and the options.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Sieve.Models
{
    /// <summary>
    /// Filters ("name@=sales,(title|name)==a|b"), sorts ("name,-date"), page (from 1) and page size,
    /// as they come in the query string. Queries derive from it.
    /// </summary>
    public class SieveModel
    {
        private static readonly Regex UnescapedComma = new Regex(@"(?<!\\),");

        public string Filters { get; set; }

        public string Sorts { get; set; }

        public int? Page { get; set; }

        public int? PageSize { get; set; }

        /// <summary>The filter terms, split on unescaped commas; null when no filters are given.</summary>
        public List<FilterTerm> GetFiltersParsed()
        {
            if (Filters == null)
            {
                return null;
            }

            var terms = new List<FilterTerm>();
            foreach (string part in UnescapedComma.Split(Filters))
            {
                if (!string.IsNullOrWhiteSpace(part))
                {
                    terms.Add(new FilterTerm(part.Trim()));
                }
            }

            return terms;
        }

        /// <summary>The sort terms, split on unescaped commas; a leading '-' sorts descending. Null when no sorts are given.</summary>
        public List<SortTerm> GetSortsParsed()
        {
            if (Sorts == null)
            {
                return null;
            }

            var terms = new List<SortTerm>();
            foreach (string part in UnescapedComma.Split(Sorts))
            {
                string sort = part.Trim();
                if (sort.Length == 0 || sort == "-")
                {
                    continue;
                }

                bool descending = sort.StartsWith('-');
                terms.Add(new SortTerm { Name = descending ? sort.Substring(1).Trim() : sort, Descending = descending });
            }

            return terms;
        }
    }

    /// <summary>Settings of section "Sieve".</summary>
    public class SieveOptions
    {
        /// <summary>Whether property and custom method names must match in case.</summary>
        public bool CaseSensitive { get; set; }

        /// <summary>Page size when the request gives none; 0 leaves such a request unpaged.</summary>
        public int DefaultPageSize { get; set; }

        /// <summary>Largest page size served; 0 sets no limit.</summary>
        public int MaxPageSize { get; set; }

        /// <summary>Unknown names and unreadable values throw instead of being skipped.</summary>
        public bool ThrowExceptions { get; set; }

        /// <summary>"!=" leaves out rows whose value is null.</summary>
        public bool IgnoreNullsOnNotEqual { get; set; } = true;
    }
}
