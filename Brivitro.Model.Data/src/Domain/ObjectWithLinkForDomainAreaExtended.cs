/*
 * Tracks whether an object listed against a domain area is selected, and derives from its
 * selection and link state whether its link should be added or deleted.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.Domain
{
    public class ObjectWithLinkForDomainAreaExtended : ObjectWithLinkForDomainArea, ISelectableLinkableObjectToDomain
    {
        public bool IsInitialized { get; set; }
        public bool IsModified { get; set; }
        public bool IsCurrentlyAdded { get; set; }

        /// <summary>
        /// For example, a linked object that is deselected is for deleting, and an unlinked object
        /// that is selected is for adding. In the other two cases, IsDataChanged is false.
        /// </summary>
        public bool LinkIsForDeleting => this.ObjectLinkId != null && !this.IsSelected;
        public bool LinkIsForAdding => this.ObjectLinkId == null && this.IsSelected;

        public bool IsDataChanged => LinkIsForDeleting || LinkIsForAdding;
        public bool IsOutsideFilter { get; set; }
        public string Info { get; set; }
        public bool IsSelected { get; set; }

        public ObjectWithLinkForDomainAreaExtended() : base()
        {

        }

        public bool IsSameObject(ISelectableLinkableObjectToDomain other)
        {
            return this.ObjectId == other.ObjectId
                   && this.ObjectType == other.ObjectType;
        }
    }
}
