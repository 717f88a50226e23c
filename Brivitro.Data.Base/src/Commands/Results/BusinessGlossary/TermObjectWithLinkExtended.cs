/*
 * Adds editing state to a term row. Initialize records in IsCurrentlyAdded whether mapping_id held
 * a value and starts IsSelected from it, and IsDataChanged reports when the selection no longer
 * matches the stored MappingId. In this class, ObjectType, ObjectId and ElementId are assigned
 * only by SetObjectInformation, not by Initialize.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using Brivitro.Data.Base.Commands.Results.BusinessGlossary.Interfaces;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class TermObjectWithLinkExtended : TermObjectWithLink, ILinkDefined, ISelectable
    {
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public int? ElementId { get; set; }
        public bool IsSelected { get; set; }
        public bool IsDeleted
        {
            get { return !IsSelected; }
            set { IsSelected = !value; }
        }
        public bool IsCurrentlyAdded { get; private set; }
        public bool IsModified { get; set; }
        public bool IsInitialized { get; set; }
        public bool IsDataChanged
        {
            get
            {
                // Counts as changed when an unlinked row is selected or a linked row is not, and
                // IsDeleted is just the inverse of IsSelected.
                return !MappingId.HasValue && IsSelected ||
                    MappingId.HasValue && !IsSelected;
            }
        }
        public override void Initialize(DataRow dataRow)
        {
            base.Initialize(dataRow);
            IsCurrentlyAdded = MappingId != null;
            IsSelected = IsCurrentlyAdded;
            IsInitialized = true;
        }

        public void SetObjectInformation(string objectType, int objectId, int? elementId)
        {
            ObjectType = objectType;
            ObjectId = objectId;
            ElementId = elementId;
        }
    }
}
