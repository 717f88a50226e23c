/*
 * Holds a term name with a suggestion id and an integer counter for it.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings
{
    public class TermSuggestionModel
    {
        public int Counter { get; set; }
        public string TermName { get; set; }
        public int SuggestionId { get; set; }
    }
}
