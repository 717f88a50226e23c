/*
 * Maps one reader row of suggested-description data into a flat object: a name, description text,
 * a nullable count, object naming and schema columns, and two nullable schema-display flags.
 * Either construct it empty and set the properties, or pass a positioned reader so Initialize
 * copies every column in one step.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class SuggestedDescriptionObject : IInitializable
    {
        #region properties

        public string Name { get; set; }
        public string Dscr { get; set; }
        public int? Cnt { get; set; }
        public string ObjName { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public bool? ShowSchema { get; set; }
        public bool? ShowSchemaOverride { get; set; }

        #endregion

        #region constructors

        public SuggestedDescriptionObject()
        {
        }

        public SuggestedDescriptionObject(DbDataReader data)
        {
            Initialize(data);
        }

        #endregion

        #region initialization

        /// <summary>
        /// Virtual so derived types can read extra columns. Each property reads a column by its
        /// exact snake_case name, so renaming a query column means changing the matching string
        /// here.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            Name = data.Field<string>("name");
            Dscr = data.Field<string>("dscr");
            Cnt = data.Field<int?>("cnt");
            ObjName = data.Field<string>("obj_name");
            ObjectName = data.Field<string>("object_name");
            ObjectSchema = data.Field<string>("object_schema");
            ShowSchema = data.Field<bool?>("show_schema");
            ShowSchemaOverride = data.Field<bool?>("show_schema_override");
        }

        #endregion
    }
}
