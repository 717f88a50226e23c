/*
 * Wraps a glossary term as a link candidate that can be selected or cleared. Whether the term
 * already has a MappingId, compared with IsSelected, decides if the link is to be added, deleted
 * or left alone. The lookup interface members are mapped onto the term's title, database and type
 * fields. SetObjectInformation records which object, and optionally which element, the link
 * belongs to.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.Glossary
{
    public class TermObjectWithLinkExtended : TermObjectWithLink, ISelectableObjectLinkedToLookup
    {
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public int? ElementId { get; set; }
        public string ElementType { get; set; }
        public bool IsSelected { get; set; }
        public bool IsCurrentlyAdded { get; private set; }
        public bool IsModified { get; set; }
        public bool IsOutsideFilter { get; set; }
        public string Info { get; set; }
        public bool IsInitialized { get; set; }
        /// <summary>
        /// Example: with MappingId 5 and IsSelected false the link is for deleting, while with no
        /// MappingId and IsSelected true it is for adding. In the two other cases neither holds, so
        /// IsDataChanged is false.
        /// </summary>
        public bool LinkIsForDeleting => this.MappingId.HasValue && !IsSelected;
        public bool LinkIsForAdding => !this.MappingId.HasValue && IsSelected;
        public bool IsDataChanged => LinkIsForDeleting || LinkIsForAdding;
        /// <summary>
        /// Joins the term id and object type with an underscore, so TermId 12 and ObjectType "T"
        /// give "12_T". A null TermId gives "_T".
        /// </summary>
        public string ObjectTypeKey => $"{TermId}_{ObjectType}";
        public string LinkingErrorInfo => null;
        public bool LinkWithCurrentValues { get => false; set { } }
        public string LinkedObjectFullName => this.Title;
        public string FullName => this.LinkedObjectFullName;
        /// <summary>
        /// A null TermId becomes -1, so IsSameObject treats two terms without ids as the same
        /// object.
        /// </summary>
        public int LinkedObjectId => this.TermId.GetValueOrDefault(-1);
        public string LinkedElementName => null;
        public string DocumentationOfLinkedObject => this.DatabaseTitle;
        public int ObjectDocumentationId => this.DatabaseId.GetValueOrDefault(-1);
        public string LinkedObjectDisplaySubtype => TypeTitle;

        /// <summary>
        /// Compares only the linked ids, so it ignores object type, element and selection state.
        /// </summary>
        public bool IsSameObject(ISelectableObjectLinkedToLookup other)
        {
            return this.LinkedObjectId == other.LinkedObjectId;
        }

        public void SetObjectInformation(string objectType, int objectId, int? elementId, string elementType)
        {
            this.ObjectType = objectType;
            this.ObjectId = objectId;
            this.ElementId = elementId;
            this.ElementType = elementType;
        }
    }
}
