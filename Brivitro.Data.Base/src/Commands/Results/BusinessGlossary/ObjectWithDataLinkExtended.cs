/*
 * Adds selection state to ObjectWithDataLink. After Initialize, a row starts selected exactly when
 * it already has a MappingId, and IsDataChanged reports rows whose selection now differs from that
 * stored link. The nested Comparer treats rows as equal by ObjectId and ElementId.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System.Collections.Generic;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class ObjectWithDataLinkExtended : ObjectWithDataLink, ISelectable
    {
        public bool IsSelected { get; set; }
        public bool IsDeleted
        {
            get { return !IsSelected; }
            set { IsSelected = !value; }
        }
        public bool IsCurrentlyAdded { get; private set; }
        public bool IsModified { get; set; }
        public bool IsDataChanged
        {
            get
            {
                // Counts as changed when an unlinked row is selected, or when a linked row is not
                // selected.
                return !MappingId.HasValue && IsSelected ||
                    MappingId.HasValue && !IsSelected;
            }
        }
        public bool IsOutsideFilter { get; set; }
        public bool IsInitialized { get; set; }

        public override void Initialize(DataRow dataRow)
        {
            // The base call must come first, because IsSelected and IsCurrentlyAdded are derived
            // from the MappingId it loads.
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
                // Stays consistent with Equals, since a null ElementId hashes to 0, so ObjectId 5
                // with no element hashes to 5.
                return obj.ObjectId.GetHashCode() ^ obj.ElementId.GetHashCode();
            }
        }
    }
}
