/*
 * Indexes ports by node id for context nodes, and by direction plus node id for flow nodes.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Models;
public class PortDictionaries<T>
{
    public Dictionary<string, List<T>> ContextObjectPorts { get; set; } = new();
    public Dictionary<(FlowDirectionEnum.Direction, string), List<T>> FlowPorts { get; set; } = new();
}
