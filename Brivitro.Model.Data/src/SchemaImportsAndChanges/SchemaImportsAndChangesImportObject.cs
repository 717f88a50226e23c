/*
 * Extends the base row with added, updated and deleted totals, the import type and an object
 * change id. These are read from the same reader row after the base columns.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.SchemaImportsAndChanges
{
    public class SchemaImportsAndChangesImportObject : SchemaImportsAndChangesBase, IInitializable
    {
        public SchemaImportsAndChangesImportObject()
        {

        }
        /// <summary>
        /// The parameterless base constructor runs here, so the columns are read once, by the
        /// hiding Initialize below, and not by the base reader constructor.
        /// </summary>
        public SchemaImportsAndChangesImportObject(DbDataReader data)
        {
            Initialize(data);
        }

        public int? ObjectChangeId { get; set; }

        public new void Initialize(DbDataReader data)
        {
            base.Initialize(data);
            AddedCount = data.Field<int>("added");
            UpdatedCount = data.Field<int>("updated");
            DeletedCount = data.Field<int>("deleted");
            ImportType = data.Field<string>("import_type");
            ObjectChangeId = data.Field<int?>("object_change_id");
        }
    }
}
