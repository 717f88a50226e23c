/*
 * Plain settable data for one suggested term: an identifier, a name, completion, approval and
 * rejection flags, and a counter.
 */
namespace Brivitro.Model.Data.StewardHub.Models;

public class TermSuggestion
{
    public int SuggestionId { get; set; }
    public string Name { get; set; }
    public bool Completed { get; set; }
    public bool IsRejected { get; set; }
    public bool IsApproved { get; set; }
    public int Counter { get; set; }
}
