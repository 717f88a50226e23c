/*
 * Pairs an object id with its type name. It can be set directly or read from the current row of a
 * data reader.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using System.Diagnostics.Metrics;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ObjectIdWithType : IInitializable, IObjectIdAndType
    {
        public int ObjectId { get; set; }

        public string ObjectType { get; set; }

        /// <summary>
        /// Leaves ObjectId at 0 and ObjectType null until they are set or Initialize runs.
        /// </summary>
        public ObjectIdWithType() { }
        public ObjectIdWithType(int objectId, string objectType)
        {
            ObjectId = objectId;
            ObjectType = objectType;
        }

        public ObjectIdWithType(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            // The reader must already be on a row that has the object_id and object_type columns.
            ObjectId = data.Field<int>("object_id");
            ObjectType = data.Field<string>("object_type");
        }
    }
}
