/*
 * Holds a table's definition, description and module ids read from a data reader row, on top of a
 * base object with custom fields. The reader-based Initialize fills these three columns before
 * handing the row to the base class; the parameterless Initialize only delegates to the base.
 */
using System.Data.Common;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class TableByDatabaseWithoutDescriptionObject: BaseDataObjectWithCustomFields
    {
        //table definition
        public string Definition { get; set; }
        public string Description { get; set; }
        public string ModulesId { get; set; }

        public TableByDatabaseWithoutDescriptionObject()
        {
        }

        public TableByDatabaseWithoutDescriptionObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Adds nothing of its own; kept as an override that defers to the base.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The three string columns accept NULL as null; base.Initialize(data) then reads the rest
        /// of the row.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            Definition = data.Field<string>("definition");
            Description = data.Field<string>("description");
            ModulesId = data.Field<string>("modules_id");
            base.Initialize(data);
        }
    }
}
