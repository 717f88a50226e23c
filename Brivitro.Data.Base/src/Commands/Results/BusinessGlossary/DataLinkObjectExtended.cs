/*
 * Adds editing state to a loaded term-object link. IsDeleted has no storage of its own, so
 * selection and deletion always stay opposite. IsCurrentlyAdded can be set only through Initialize
 * or SetAsCurrentlyAdded.
 */
using Brivitro.Data.Base.Commands.Results.BusinessGlossary.Interfaces;
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using Brivitro.Shared.Enums;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class DataLinkObjectExtended : DataLinkObject, IInitializable, IGoTo
    {
        public bool IsSelected { get; set; }
        /// <summary>
        /// Setting IsDeleted to true clears IsSelected, and reading it returns the negation.
        /// </summary>
        public bool IsDeleted
        {
            get { return !IsSelected; }
            set { IsSelected = !value; }
        }
        public bool IsCurrentlyAdded { get; private set; }
        public bool IsModified { get; set; }
        public string LinkedObjectTypeForDisplay { get; set; }

        /// <summary>
        /// Hides the base method with new rather than overriding it, so a call through a
        /// DataLinkObject-typed reference runs only the base load. After loading, a row counts as
        /// both selected and currently added.
        /// </summary>
        public new void Initialize(DataRow dataRow)
        {
            base.Initialize(dataRow);
            this.IsSelected = true;
            this.IsCurrentlyAdded = this.IsSelected;
        }

        public void SetAsCurrentlyAdded()
        {
            this.IsCurrentlyAdded = true;
            this.IsModified = false;
        }
    }
}
