/*
 * Adds a required module id to a menu object row. The base menu fields are read first, then
 * module_id from the same row.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ObjectForMenuObjectWithModuleId : ObjectForMenuObject
    {
        public int ModuleId { get; private set; }

        public ObjectForMenuObjectWithModuleId() : base()
        {
        }
        public ObjectForMenuObjectWithModuleId(System.Data.Common.DbDataReader data) : base()
        {
            this.Initialize(data);
        }


        public override void Initialize(System.Data.Common.DbDataReader data)
        {
            base.Initialize(data);
            // Read as non-nullable int, so ModuleId stays 0 until a row is loaded.
            ModuleId = data.Field<int>("module_id");
        }
    }
}
