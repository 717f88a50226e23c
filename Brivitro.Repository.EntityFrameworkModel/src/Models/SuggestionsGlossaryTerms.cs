/*
 * Approvable suggestion of a glossary term string, keyed by SuggestionId.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class SuggestionsGlossaryTerms : ApprovableSuggestion
    {
        public int SuggestionId { get; set; }
        public string Term { get; set; }
    }
}
