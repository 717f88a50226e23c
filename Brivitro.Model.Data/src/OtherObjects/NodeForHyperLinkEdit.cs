/*
 * Pairs a NodeData with the text shown for it in a hyperlink editing list, plus a variant naming
 * the parent. Instances sort by DisplayText and take their Id from the Type_Id string of NodeData.
 */
using Brivitro.Helpers.Extensions;
using System;
using System.Drawing;

namespace Brivitro.Model.Data.OtherObjects
{
    public class NodeForHyperLinkEdit : IComparable<NodeForHyperLinkEdit>
    {
        /// <summary>
        /// Ordinal comparison is case-sensitive, so "b" sorts after "Z"; other must not be null.
        /// </summary>
        public int CompareTo(NodeForHyperLinkEdit other)
        {
            return string.Compare(DisplayText, other.DisplayText, StringComparison.Ordinal);
        }
        /// <summary>
        /// Hover and non-hover fonts differ only in FontStyle.Underline, added or removed through
        /// the helper extensions.
        /// </summary>
        public static Font FontWhenHovered(Font sourceFont) => sourceFont.AppendFontStyle(FontStyle.Underline);
        public static Font FontWhenNotHovered(Font sourceFont) => sourceFont.RemoveFontStyle(FontStyle.Underline);

        public NodeData NodeData { get; set; }

        public string Id => NodeData.ToString();

        public string DisplayText { get; set; }
        public string DisplayTextWithParent { get; set; }

        public NodeForHyperLinkEdit(NodeData nodeData, string displayText)
        {
            NodeData = nodeData;
            DisplayText = displayText;
            DisplayTextWithParent = displayText;
        }

        public NodeForHyperLinkEdit(NodeData nodeData, string displayText, string parentName)
        {
            this.NodeData = nodeData;
            this.DisplayText = displayText;
            // For "orders" with parent "sales" this gives "orders (sales)".
            this.DisplayTextWithParent = displayText + " (" + parentName + ")";
        }

        public override string ToString() => DisplayText;
    }
}
