/*
 * Keeps a settable dictionary that maps string keys to lists of suggested description containers,
 * alongside a read-only identifier string.
 */
using System.Collections.Generic;

namespace Brivitro.Model.Data.Interfaces
{
    public interface IObjectWithSuggestedDescriptions
    {
        string IdentifierForSuggestedDescriptions { get; }
        Dictionary<string, List<SuggestedDescription.SuggestedDescriptionContainer>> SuggestedDescriptions { get; set; }
    }
}
