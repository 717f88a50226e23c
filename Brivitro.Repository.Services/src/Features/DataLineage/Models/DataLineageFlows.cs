/*
 * Pairs the inflow and outflow lineage objects found for one element; both stay null until
 * assigned.
 */
using Brivitro.Application.Features.DataLineage.Models;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.DataLineage.Models;

public class DataLineageFlows
{
    public IEnumerable<BaseDataLineageObject> Inflows { get; set; }
    public IEnumerable<BaseDataLineageObject> Outflows { get; set; }
}
