/*
 * Holds a lineage graph as hash sets of nodes and links plus a sequence of port links. Fluent
 * methods add to the sets and return the same instance for chaining. Duplicates are dropped
 * according to the node and link types' own equality.
 */
using Brivitro.Application.Features.DataLineage.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DataLineage.Models;

public class DataLineageDiagram
{
    public HashSet<DataLineageNode> Nodes { get; set; }
    public HashSet<DataLineageLink> Links { get; set; }
    public IEnumerable<DataLineagePortLink> PortLinks { get; set; }

    public DataLineageDiagram()
    {
        Nodes = new HashSet<DataLineageNode>();
        Links = new HashSet<DataLineageLink>();
        // Starting with empty collections keeps the Add methods from meeting null.
        PortLinks = [];
    }
    public DataLineageDiagram(IEnumerable<DataLineageNode> nodes, IEnumerable<DataLineageLink> links, IEnumerable<DataLineagePortLink> portLinks) : this()
    {
        // Null arguments keep the empty defaults; port links are kept as the given sequence, not
        // turned into a set.
        if (nodes != null) Nodes = nodes.ToHashSet();
        if (links != null) Links = links.ToHashSet();
        if (portLinks != null) PortLinks = portLinks;
    }

    public DataLineageDiagram AddNode(DataLineageNode node)
    {
        Nodes.Add(node);
        return this;
    }

    public DataLineageDiagram AddNodes(IEnumerable<DataLineageNode> nodes)
    {
        // HashSet.UnionWith throws ArgumentNullException if nodes is null.
        Nodes.UnionWith(nodes);
        return this;
    }

    public DataLineageDiagram AddLinks(IEnumerable<DataLineageLink> links)
    {
        Links.UnionWith(links);
        return this;
    }
}
