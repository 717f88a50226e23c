/*
 * Describes an edge of the global lineage diagram, with each end's node counter.
 */
namespace Brivitro.Application.Features.DataLineage.Models.GlobalLineage;
public class GlobalDataLineageLinkDTO
{
    public string NodeIdFrom { get; set; }
    public int NodeCounterFrom { get; set; }
    public string NodeIdTo { get; set; }
    public int NodeCounterTo { get; set; }
}
