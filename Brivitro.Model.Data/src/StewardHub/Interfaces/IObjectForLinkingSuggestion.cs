/*
 * Adds to selection a settable id and suggestion id, settable approved and rejected flags, and a
 * read-only flag for whether selection is allowed.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.StewardHub.Interfaces
{
    public interface IObjectForLinkingSuggestion : ISelectable
    {
        int Id { get; set; }
        int SuggestionId { get; set; }
        bool IsApproved { get; set; }
        bool IsRejected { get; set; }
        public bool CanBeSelected { get; }
    }
}
