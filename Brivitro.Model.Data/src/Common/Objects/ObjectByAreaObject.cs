using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// Contains relevant metadata about tables, views and stored procedures that are assigned to selected area.
    /// </summary>
    public class ObjectByAreaObject : BaseDataObjectWithCustomFields, IExtendedBaseDataObjectWithCustomFields
    {
        public string DatabaseHost { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Null when the row carries no area; the name is used as it stands in the query.
        /// </summary>
        public int? AreasId { get; set; }

        public ObjectByAreaObject() {}

        public ObjectByAreaObject(DbDataReader data)
        {
            Initialize(data);
        }


        /// <summary>
        /// Maps data from data Reader to designated column in the class.
        /// </summary>
        /// <param name="data">Database reader object</param>
        public override void Initialize(DbDataReader data)
        {
            DatabaseHost = data.Field<string>("database_host");
            DatabaseName = data.Field<string>("database_name");
            Definition = data.Field<string>("definition");
            Description = data.Field<string>("description");
            AreasId = data.Field<int?>("areas_id");
            // Base mapping runs last and may overwrite values set above.
            base.Initialize(data);
        }
    }
}
