/*
 * Adds selection and editing state to a term-to-object link for a list where links are picked or
 * dropped. MappingId shows whether the link is already stored, and comparing it with IsSelected
 * tells what must be added or deleted. Links are matched by ObjectId and ElementId.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Glossary.Interfaces;

namespace Brivitro.Model.Data.Glossary
{
    public class ObjectWithDataLinkExtended : ObjectWithDataLink, ISelectableLinkableObject
    {
        public bool IsSelected { get; set; }
        /// <summary>
        /// IsDeleted is only the inverse view of IsSelected; setting either one updates the other.
        /// </summary>
        public bool IsDeleted { get => !IsSelected; set => IsSelected = !value; }
        public bool IsCurrentlyAdded { get; private set; }
        public bool IsModified { get; set; }
        /// <summary>
        /// Example: a stored link (MappingId set) that is deselected must be deleted, and an
        /// unstored link that is selected must be added; any other combination needs no change.
        /// </summary>
        public bool IsForDeleting => MappingId.HasValue && !IsSelected;
        public bool IsForAdding => !MappingId.HasValue && IsSelected;
        public bool IsDataChanged => IsForDeleting || IsForAdding;

        /// <summary>
        /// This variable should help to indicate if typed text match search criteria
        /// </summary>
        public bool IsOutsideFilter { get; set; }
        public string Info { get; set; }

        public bool IsInitialized { get; set; }

        public string LinkedObjectFullName { get => ObjectNameWithSchemaAndTitle; }
        /// <summary>
        /// Uses the element id, with -1 for an object-level link.
        /// </summary>
        public int LinkedObjectId { get => ElementId ?? -1; }
        public string LinkedElementName { get => ElementNameWithTitleAndPathFormatted; }
        public string DocumentationOfLinkedObject { get => ObjectDocumentationTitle; }

        /// <summary>
        /// Equality ignores MappingId and the other fields, and the hash combines the same two ids,
        /// so equal items always hash the same.
        /// </summary>
        public class Comparer<T> : IEqualityComparer<T> where T : ObjectWithDataLink
        {
            public bool Equals(T x, T y)
            {
                return x.ObjectId == y.ObjectId && x.ElementId == y.ElementId;
            }

            public int GetHashCode(T obj)
            {
                return HashCode.Combine(obj.ObjectId, obj.ElementId);
            }
        }

        public bool IsSameObject(ObjectWithDataLinkExtended other)
        {
            return ObjectId == other.ObjectId && ElementId == other.ElementId;
        }
    }
}
