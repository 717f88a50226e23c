/*
 * Carries a named description entry with its major and minor object types and the text of a SQL
 * command. The values are copied from the current row of a reader, either when the object is built
 * with one or when Initialize is called.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.ExtendedProperties
{
    public class DbDescriptionObject : IInitializable
    {
        public string Name { get; set; }
        public string MajorObjectType { get; set; }
        public string MinorObjectType { get; set; }
        public string SqlCommand { get; set; }
        public DbDescriptionObject()
        {
        }
        public DbDescriptionObject(DbDataReader data)
        {
            Initialize(data);
        }

        public virtual void Initialize(DbDataReader data)
        {
            Name = data.Field<string>("name");
            MajorObjectType = data.Field<string>("major_object_type");
            MinorObjectType = data.Field<string>("minor_object_type");
            SqlCommand = data.Field<string>("sql_command");
        }
    }
}
