/*
 * Base query row for a keyword match. It holds the term name, its counter, a suggestion id, and
 * the glossary term and type titles with their ids.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common
{
    public class KeywordTerm
    {
        /// <summary>
        /// GlossaryTermId and GlossaryIconId are nullable, so a keyword row may carry no glossary
        /// term.
        /// </summary>
        public int? GlossaryTermId { get; set; }
        public int? GlossaryIconId { get; set; }
        public string GlossaryTermTitle { get; set; }
        public string GlossaryTypeTitle { get; set; }
        public int Counter { get; set; }
        public string TermName { get; set; }
        public int SuggestionId { get; set; }
    }
}
