/*
 * Adds a table's definition, description, language, location and database host to the shared
 * object data. It satisfies IExtendedBaseDataObjectWithCustomFields through Definition and
 * Description.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Tables
{
    /// <summary>
    /// A table-like object (table, view, structure ...) of a documentation, with its audit data and custom fields.
    /// </summary>
    public class TableObject : ExtendedBaseDataObjectWithCustomFieldsAndExternalId, IExtendedBaseDataObjectWithCustomFields
    {
        public string DatabaseHost { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }
        public string Language { get; set; }
        public string Location { get; set; }

        public TableObject() { }

        public TableObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            // Its own columns are read before the base class's. Definition and description use
            // Field, so a query for this type must return them, while host, language and location
            // may be left out.
            DatabaseHost = data.FieldOrDefault<string>("database_host");
            Definition = data.Field<string>("definition");
            Description = data.Field<string>("description");
            Language = data.FieldOrDefault<string>("language");
            Location = data.FieldOrDefault<string>("location");
            base.Initialize(data);
        }
    }
}
