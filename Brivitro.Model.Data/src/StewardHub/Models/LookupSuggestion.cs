/*
 * Summary of one lookup suggestion: its name, suggestion id, counter, and its completion, approval
 * and rejection flags.
 */
namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupSuggestion
    {
        public string Name { get; set; }
        public bool Completed { get; set; }
        public int SuggestionId { get; set; }
        public bool IsRejected { get; set; }
        public bool IsApproved { get; set; }
        public int Counter { get; set; }
    }
}
