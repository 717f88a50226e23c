/*
 * Adds module information to an extended object row with custom fields. Initialize reads only
 * module_id and then hands the row to the base class.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Documentations;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ObjectWithModulesObject : ExtendedBaseDataObjectWithCustomFields
    {
        public string ModulesId { get; set; }
        public int? ModuleId { get; set; }
        public string SubtypeDisplayText { get; set; }
        public double? SparkLineRowsCount { get; set; }

        public ObjectWithModulesObject()
        {
        }
        public ObjectWithModulesObject(System.Data.Common.DbDataReader data) : base()
        {
            this.Initialize(data);
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public override void Initialize(System.Data.Common.DbDataReader data)
        {
            // Only ModuleId is filled here; ModulesId, SubtypeDisplayText and SparkLineRowsCount
            // are not set by this Initialize.
            ModuleId = data.Field<int?>("module_id");
            base.Initialize(data);
        }
    }
}
