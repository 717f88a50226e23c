/*
 * Adds selection tracking to object-with-link rows, so a list can work out which mappings to add
 * or remove.
 */
using Brivitro.Model.Data.Interfaces;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class ObjectWithDataLinkExtended : ObjectWithDataLink, IGoTo, ISelectable
    {
        public bool IsSelected { get; set; }
        public bool IsDeleted { get => !IsSelected; set => IsSelected = !value; }
        public bool IsCurrentlyAdded { get; private set; }
        public bool IsModified { get; set; }
        /// <summary>
        /// A saved mapping that is deselected, or an unsaved one that is selected, counts as a
        /// change; the other two combinations match what is stored.
        /// </summary>
        public bool IsDataChanged => MappingId != null ? !IsSelected : IsSelected;
        public bool IsOutsideFilter { get; set; }
        public bool IsInitialized { get; set; }

        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);

            IsSelected = MappingId != null;
            IsCurrentlyAdded = IsSelected;
            IsInitialized = true;
        }

        public class Comparer<T> : IEqualityComparer<T> where T : ObjectWithDataLink
        {
            public bool Equals(T x, T y)
            {
                return x.ObjectId == y.ObjectId && x.ElementId == y.ElementId;
            }

            public int GetHashCode(T obj)
            {
                // A null ElementId hashes to 0, so an object-level row hashes as its ObjectId
                // alone; this keys on the same object-and-element pair that Equals compares.
                return obj.ObjectId.GetHashCode() ^ obj.ElementId.GetHashCode();
            }
        }
    }
}
