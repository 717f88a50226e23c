/*
 * A glossary term offered for linking, with approve and reject state, a selection flag, and
 * hyperlink nodes for the term and its glossary that are built on first use.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.StewardHub.Interfaces;
using System;

namespace Brivitro.Model.Data.StewardHub.Models;

public class TermForLinkingSuggestion : IObjectForLinkingSuggestion, ISelectable
{
    public bool IsApproved { get; set; }
    public bool IsRejected { get; set; }
    /// <summary>
    /// New suggestions start selected.
    /// </summary>
    public bool IsSelected { get; set; } = true;
    /// <summary>
    /// Becomes false once the term is approved or rejected; it does not clear IsSelected.
    /// </summary>
    public bool CanBeSelected => !IsApproved && !IsRejected;
    private readonly Lazy<NodeForHyperLinkEdit> objectNode;
    public NodeForHyperLinkEdit ObjectNode => objectNode.Value;
    private readonly Lazy<NodeForHyperLinkEdit> documentationNode;
    public NodeForHyperLinkEdit DocumentationNode => documentationNode.Value;

    public int SuggestionId { get; set; }
    public int Id { get; set; }
    public string Title { get; set; }
    public string TypeTitle { get; set; }
    public string DescriptionPlain { get; set; }
    public int ObjectDocumentationId { get; set; }
    public string ObjectDocumentationTitle { get; set; }

    public TermForLinkingSuggestion()
    {
        // The lambda reads Id, ObjectDocumentationId, TypeTitle and Title when ObjectNode is first
        // read, so these must be set before then. Later changes are not reflected in the cached
        // node.
        objectNode = new Lazy<NodeForHyperLinkEdit>(() =>
        {
            return new NodeForHyperLinkEdit(NodeData.Factory.GetGlossaryEntryNodeData(
                Id,
                ObjectDocumentationId,
                null,
                TypeTitle
                ),
            Title);
        });
        
        // Cached the same way as the object node: ObjectDocumentationId and
        // ObjectDocumentationTitle are read on first access only.
        documentationNode = new Lazy<NodeForHyperLinkEdit>(() =>
        {
            return new NodeForHyperLinkEdit(NodeData.Factory.GetGlossaryNodeData(ObjectDocumentationId), ObjectDocumentationTitle);
        });
    }
}
