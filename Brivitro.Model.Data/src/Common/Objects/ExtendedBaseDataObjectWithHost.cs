using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ExtendedBaseDataObjectWithHost : BaseDataObjectWithCustomFields, IExtendedBaseDataObjectWithCustomFields
    {
        /// <summary>
        /// Database host
        /// </summary>
        public string DatabaseHost { get; set; }

        /// <summary>
        /// Definition of the object
        /// </summary>
        public string Definition { get; set; }

        /// <summary>
        /// Description of the object
        /// </summary>
        public string Description { get; set; }

        public ExtendedBaseDataObjectWithHost() { }

        public ExtendedBaseDataObjectWithHost(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Maps data from data Reader to designated column in the class
        /// </summary>
        /// <param name="data">Database reader object</param>
        public override void Initialize(DbDataReader data)
        {
            // DatabaseName belongs to a base type but is mapped here as well.
            DatabaseHost = data.Field<string>("database_host");
            DatabaseName = data.Field<string>("database_name");
            Definition = data.Field<string>("definition");
            Description = data.Field<string>("description");
            // The base mapping runs after these columns and may overwrite shared properties.
            base.Initialize(data);
        }
    }
}
