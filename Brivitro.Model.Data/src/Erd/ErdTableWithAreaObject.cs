/*
 * Extends a diagram table row with the id of the area it sits in, read from the same reader row as
 * the inherited fields.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Erd
{
    public class ErdTableWithAreaObject : ErdTableObject, IInitializable, IStatus
    {
        public int AreaId { get; set; }

        public ErdTableWithAreaObject()
        {
        }

        public ErdTableWithAreaObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Reads area_id first and then delegates to the base mapping, so one call fills every
        /// field.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            AreaId = data.Field<int>("area_id");
            base.Initialize(data);
        }
    }
}
