/*
 * Represents one port on a node, with its asset, link flag, optional nested child ports and count.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.DataLineage.Models;

public class DataLineagePort
{
    public string PortId { get; set; }
    public LinkedAssetObjectDTO Object { get; set; }
    public bool HasLink { get; set; }
    public bool IsObjectTypeGroup { get; set; }
    public IEnumerable<DataLineagePort> Children { get; set; } = Array.Empty<DataLineagePort>();
    public int? Count { get; set; }


    /// <summary>
    /// Ports compare and hash by PortId alone, whatever their children or counts.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is DataLineagePort objectToCompare
            && PortId == objectToCompare.PortId;
    }
    public override int GetHashCode()
    {
        return HashCode.Combine(PortId);
    }
}
