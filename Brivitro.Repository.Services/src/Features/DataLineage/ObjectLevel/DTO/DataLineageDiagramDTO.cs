/*
 * Carries the object-level diagram for the client as sequences of nodes and links.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;

public class DataLineageDiagramDTO
{
    public IEnumerable<NodeDTO> Nodes { get; set; }
    public IEnumerable<DataLineageLinkDTO> Links { get; set; }
}
