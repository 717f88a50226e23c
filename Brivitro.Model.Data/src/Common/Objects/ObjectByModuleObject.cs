/*
 * Maps a database object row that carries its host, database name, definition, description and
 * module ids. The reader constructor initializes immediately, while the parameterless one leaves
 * every field unset. Initialize reads this class's columns first and then lets the base class read
 * its own columns and custom fields from the same row.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Documentations;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ObjectByModuleObject : BaseDataObjectWithCustomFields, IExtendedBaseDataObjectWithCustomFields
    {
        public string DatabaseHost { get; set; }
        public string DatabaseName { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }
        public int? ModulesId { get; set; }

        public ObjectByModuleObject()
        {
        }
        /// <summary>
        /// Loads the row at construction, so the reader must already be positioned on a row.
        /// </summary>
        public ObjectByModuleObject(System.Data.Common.DbDataReader data) : base()
        {
            this.Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(System.Data.Common.DbDataReader data)
        {
            DatabaseHost = data.Field<string>("database_host");
            DatabaseName = data.Field<string>("database_name");
            Definition = data.Field<string>("definition");
            Description = data.Field<string>("description");
            ModulesId = data.Field<int?>("modules_id");

            // Base initialization runs after this class's columns are set.
            base.Initialize(data);
        }
    }
}
