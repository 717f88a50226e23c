/*
 * Collects a column's custom field choices for one database and filters out the ones to be
 * written.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Data.Base.Commands.Parameters.Types {
    public class ClassificatorUpdateModel {
        public int ColumnId { get; set; }
        public List<CustomFieldModel> Fields { get; private set; }
        public int DatabaseId { get; set; }
        /// <summary>
        /// Rebuilt on each enumeration. It skips null entries, unchecked fields and entries with a
        /// null or empty FieldName.
        /// </summary>
        public IEnumerable<CustomFieldModel> FieldsForSaving => this.Fields?.Where( x => x?.IsFieldChecked == true && !string.IsNullOrEmpty( x?.FieldName ) );
        public ClassificatorUpdateModel() {
            this.Fields = new List<CustomFieldModel>();
        }
    }

    public class CustomFieldModel {
        public string FieldName { get; set; }
        public bool IsFieldChecked { get; set; }
        public string FieldUpdateTo { get; set; }
    }
}
