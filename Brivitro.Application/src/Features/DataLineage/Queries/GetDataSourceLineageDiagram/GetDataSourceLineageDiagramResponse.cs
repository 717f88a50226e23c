/*
 * Carries the diagram result: nodes, flow links, port links and the cache recalculation time, all
 * init-only and all left unset when the cache has never been recalculated.
 */
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.CommonModels.Attributes;
using System;
using System.Collections.Generic;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagram;

public class GetDataSourceLineageDiagramResponse
{
    public IEnumerable<DataLineageNode> Nodes { get; init; }
    public IEnumerable<DataLineageLink> Links { get; init; }
    public IEnumerable<DataLineagePortLink> PortLinks { get; init; }
    [DateTimeUtc]
    public DateTime? RecalculationDateTime { get; init; }
}
