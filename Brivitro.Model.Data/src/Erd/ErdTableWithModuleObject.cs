/*
 * Extends the ERD table model with the module id read from the "module_id" column. The reader
 * constructor and Initialize read module_id first, then pass the same row to ErdTableObject's
 * Initialize for the remaining columns.
 */
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.Erd
{
    public class ErdTableWithModuleObject : ErdTableObject, IInitializable, IStatus
    {
        public int ModuleId { get; set; }

        public ErdTableWithModuleObject() : base()
        {
        }

        public ErdTableWithModuleObject(DbDataReader data)
        {
            this.Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            this.ModuleId = data.Field<int>("module_id");
            base.Initialize(data);
        }
    }
}
