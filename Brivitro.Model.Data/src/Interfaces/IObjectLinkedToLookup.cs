/*
 * Describes an object linked to a lookup. It gives the linked object's identity, element naming,
 * path and documentation, the class and type of its documentation, and creator and modifier names
 * with their timestamps. Most members are read-only.
 */
using System;

namespace Brivitro.Model.Data.Interfaces
{
    public interface IObjectLinkedToLookup
    {
        public int LinkedObjectId { get; }
        public string LinkedObjectType { get; }
        public string LinkedObjectFullName { get; }
        public string LinkedElementName { get; }
        /// <summary>
        /// Element names come in three forms: a general one, one for HTML export and one for Excel
        /// export.
        /// </summary>
        public string LinkedElementNameForHTMLExport { get; }
        public string LinkedElementNameForExcelExport { get; }
        public string LinkedElementPath { get; }
        public string DocumentationOfLinkedObject { get; }
        public string ModifiedBy { get; }
        public DateTime LastModificationDate { get; }
        public string CreatedBy { get; }
        public DateTime CreationDate { get; }
        public string ObjectDocumentationClass { get; }
        public string ObjectDocumentationType { get; }
        /// <summary>
        /// Settable and nullable, so a missing count stays distinct from zero.
        /// </summary>
        public int? ValuesStatsCounter { get; set; }
        /// <summary>
        /// Both hyperlink nodes share the NodeForHyperLinkEdit type and, unlike the other members,
        /// can be replaced after construction.
        /// </summary>
        public OtherObjects.NodeForHyperLinkEdit ObjectNode { get; set; }
        public OtherObjects.NodeForHyperLinkEdit DocumentationNode { get; set; }
    }
}
