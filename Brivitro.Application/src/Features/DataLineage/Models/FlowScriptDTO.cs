/*
 * Holds a flow script and the line and character range to highlight when HighlightLines is set.
 */
namespace Brivitro.Application.Features.DataLineage.Models;
public class FlowScriptDTO
{
    public string Script { get; set; }
    public bool HighlightLines { get; set; }
    public int LineFrom { get; set; }
    public int LineTo { get; set; }
    public int CharFrom { get; set; }
    public int CharTo { get; set; }
}
