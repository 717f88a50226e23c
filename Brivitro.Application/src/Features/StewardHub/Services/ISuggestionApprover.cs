/*
 * Approves or rejects a list of suggestions of any type derived from ApprovableSuggestion. Both
 * methods are synchronous and return nothing.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.StewardHub.Services
{
    public interface ISuggestionApprover
    {
        void ApproveSuggestions<T>(IList<T> suggestions) where T : ApprovableSuggestion;
        void RejectSuggestions<T>(IList<T> suggestions) where T : ApprovableSuggestion;
    }
}
