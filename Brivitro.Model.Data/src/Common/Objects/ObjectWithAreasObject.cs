/*
 * Extends the base object with area and spark-line values. Its own reader step fills only AreaId,
 * so AreasId and the spark-line values must be set by callers.
 */
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ObjectWithAreasObject : ExtendedBaseDataObjectWithCustomFieldsAndExternalId
    {
        public string AreasId { get; set; }
        public int? AreaId { get; set; }
        public double? SparkLineRowsCount { get; set; }
        public double? SparkLineFilteredRowsCountPercent { get; set; }
        public double? SparkLineFilteredRowsCount { get; set; }

        public ObjectWithAreasObject()
        {
        }

        public ObjectWithAreasObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Adds nothing to the base set-up.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(DbDataReader data)
        {
            // Reads area_id as a nullable int before the base class reads its own columns from the
            // same row.
            AreaId = data.Field<int?>("area_id");
            base.Initialize(data);
        }
    }
}
