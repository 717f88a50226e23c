/*
 * Holds an object as shown in documentation. Initialize reads host, database name, definition,
 * language, description and name title from the reader row, then defers to the base Initialize for
 * the shared custom-field data.
 */
using Brivitro.Helpers.Extensions;
using System.Data.Common;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// Contains relevant metadata about object that are visible in documentation. Data comes from database table object_doc.
    /// </summary>
    public class ObjectDocObject : BaseDataObjectWithCustomFields, IDescription
    {
        public string DatabaseHost { get; set; }
        public string DatabaseName { get; set; }
        public string Definition { get; set; }
        public string Language { get; set; }
        public string Description { get; set; }
        public string NameTitle { get; set; }

        public ObjectDocObject() { }
        public ObjectDocObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Adds nothing of its own and only forwards to the base parameterless Initialize.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Assigns these six properties first and calls base.Initialize last, using the same reader
        /// row.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            DatabaseHost = data.Field<string>("database_host");
            DatabaseName = data.Field<string>("database_name");
            Definition = data.Field<string>("definition");
            Language = data.Field<string>("language");
            Description = data.Field<string>("description");
            NameTitle = data.Field<string>("name_title");
            base.Initialize(data);
        }
    }
}
