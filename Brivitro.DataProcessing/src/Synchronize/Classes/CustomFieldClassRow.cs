/*
 * Copies a custom field class record's id, code, name and sort value into a row whose text form is
 * its Name.
 */
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.DataProcessing.Synchronize.Classes
{
    public class CustomFieldClassRow
    {
        #region properties

        public int CustomFieldClassId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Values are copied once; later changes to the source object do not reach this row.
        /// </summary>
        public CustomFieldClassRow(CustomFieldClassObject row)
        {
            CustomFieldClassId = row.CustomFieldClassId;
            Code = row.Code;
            Name = row.Name;
            Sort = row.Sort;
        }

        #endregion

        #region methods

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
