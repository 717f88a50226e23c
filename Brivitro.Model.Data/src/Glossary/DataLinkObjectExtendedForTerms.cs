/*
 * Looks at a term mapping from the object's side, so the link points at the term and its glossary
 * rather than at the object. The interface members return the term id, the term type and the
 * glossary documentation id, and the linked-element members are null. The link nodes are rebuilt
 * for the term, and the tooltip shows the term title with a shortened description.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.Glossary
{
    public class DataLinkObjectExtendedForTerms : DataLinkObjectExtended, IInitializable, IGoTo, IObjectIdAndType, IObjectLinkedToLookup, IObjectWithToolTip
    {
        /// <summary>
        /// Sends navigation to the term's glossary documentation rather than the object's
        /// documentation.
        /// </summary>
        int? IGoTo.ContainerId => this.TermDocumentationId;
        string IGoTo.ContainerClass => SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Glossary);
        /// <summary>
        /// Returns -1 when there is no term id.
        /// </summary>
        int IObjectIdAndType.ObjectId => this.TermId ?? -1;
        string IObjectIdAndType.ObjectType => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
        string IGoTo.ObjectSubtype => null;
        string IGoTo.ObjectSource => null;
        string IGoTo.FullName => TermTypeObject.GetTitleAsSuffixWord(this.TermType) + " " + this.TermTitle;
        public int LinkedObjectId => this.TermId ?? -1;
        public string LinkedObjectFullName => this.TermTitle;
        public string LinkedElementName => null;
        public string LinkedElementNameForHTMLExport => null;
        public string LinkedElementNameForExcelExport => null;
        public string LinkedElementPath => null;
        public string DocumentationOfLinkedObject => this.TermDocumentationTitle;
        public int? ValuesStatsCounter { get; set; }

        /// <summary>
        /// Does not call the base version, so object-based nodes are never built here. When TermId
        /// is null, both nodes stay null, unlike the base class, which always creates them.
        /// </summary>
        protected override void InitNodes()
        {

            if (this.TermId != null)
            {
                NodeData objectNodeData = NodeData.Factory.GetGlossaryEntryNodeData(this.TermId.Value, this.TermDocumentationId, null, this.TermType);
                this.ObjectNode = new NodeForHyperLinkEdit(objectNodeData, this.TermTitle);
                NodeData documentationNodeData = NodeData.Factory.GetGlossaryNodeData(this.TermDocumentationId);
                this.DocumentationNode = new NodeForHyperLinkEdit(documentationNodeData, this.TermDocumentationTitle);
            }
        }

        /// <summary>
        /// Newlines are removed from the description before it is cut to 100 characters, and no
        /// type prefix is shown.
        /// </summary>
        public string GetToolTip()
        {
            return DataLinkObject.CreateShortDescriptionFormatted(null, this.TermTitle, this.TermDescriptionPlain?.WithoutNewLines(), 100);
        }
    }
}
