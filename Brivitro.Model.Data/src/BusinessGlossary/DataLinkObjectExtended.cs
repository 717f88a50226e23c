/*
 * Adds editing state to a data link row. A row read through Initialize starts selected and flagged
 * as currently added. IsDeleted is only the inverse view of IsSelected, so setting either one
 * changes both.
 */
using Brivitro.Model.Data.Interfaces;
using System.Data.Common;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class DataLinkObjectExtended : DataLinkObject, IGoTo
    {
        public bool IsSelected { get; set; }
        public bool IsDeleted { get => !IsSelected; set => IsSelected = !value; }
        public bool IsCurrentlyAdded { get; private set; }
        public bool IsModified { get; set; }
        public string LinkedObjectTypeForDisplay { get; set; }

        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);


            IsSelected = true;
            IsCurrentlyAdded = IsSelected;
        }

        /// <summary>
        /// Flags the link as added and clears IsModified; IsSelected is left unchanged.
        /// </summary>
        public void SetAsCurrentlyAdded()
        {
            IsCurrentlyAdded = true;
            IsModified = false;
        }
    }
}
