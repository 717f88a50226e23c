/*
 * Holds one row's object_id, name, title and description, filled from a DbDataReader either
 * through the data constructor or by calling Initialize after the parameterless constructor.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.History
{
    public class ObjectWithTitleAndDescription : IInitializable
    {
        public ObjectWithTitleAndDescription() { }

        public ObjectWithTitleAndDescription(DbDataReader data)
        {
            Initialize(data);
        }

        public int ObjectId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        public void Initialize(DbDataReader data)
        {
            ObjectId = data.Field<int>("object_id");
            Name = data.Field<string>("name");
            Title = data.Field<string>("title");
            Description = data.Field<string>("description");
        }
    }
}
