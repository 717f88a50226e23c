/*
 * Steward hub lookup entries that add a completion flag and a counter to
 * LookupObjectWithoutDescription. Three empty subclasses give this same shape distinct types for
 * column-link suggestions, term-link suggestions and values for review.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Lookups;

namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupForStewardHub : LookupObjectWithoutDescription
    {
        public bool Completed { get; set; }
        public int Counter { get; set; }
    }

    public class LookupWithColumnLinksSuggestionsForStewardHub : LookupForStewardHub
    {
    }

    public class LookupWithTermLinksSuggestionsForStewardHub : LookupForStewardHub
    {
    }

    public class LookupWithValuesForReviewForStewardHub : LookupForStewardHub
    {
    }
}
