/*
 * Adds the approved, for-review and rejected points of lookup values, with their totals, to the
 * progress points of a node. They are filled from the same DbDataReader row after the base points.
 */
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.Progress
{
    /// <summary>
    /// Progress points of a node: those of ProgressObject and the lookup-value parts, which are
    /// read only when the row has them.
    /// </summary>
    public class ProgressObjectBase : ProgressObject
    {
        public int? ApprovedLookupValuesPoints { get; set; }
        public int? TotalApprovedLookupValuesPoints { get; set; }
        public int? ForReviewLookupValuesPoints { get; set; }
        public int? TotalForReviewLookupValuesPoints { get; set; }
        public int? RejectedLookupValuesPoints { get; set; }
        public int? TotalRejectedLookupValuesPoints { get; set; }

        public ProgressObjectBase() { }

        /// <summary>
        /// Runs this class's Initialize override, so both the base columns and the lookup-value
        /// columns are read.
        /// </summary>
        public ProgressObjectBase(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            // The base columns are read first. The six below are null when the row lacks them or
            // holds NULL, so a caller must tell missing data from zero itself.
            base.Initialize(data);
            ApprovedLookupValuesPoints = data.FieldOrDefault<int?>("approved_lookup_values_points");
            TotalApprovedLookupValuesPoints = data.FieldOrDefault<int?>("total_approved_lookup_values_points");
            ForReviewLookupValuesPoints = data.FieldOrDefault<int?>("for_review_lookup_values_points");
            TotalForReviewLookupValuesPoints = data.FieldOrDefault<int?>("total_for_review_lookup_values_points");
            RejectedLookupValuesPoints = data.FieldOrDefault<int?>("rejected_lookup_values_points");
            TotalRejectedLookupValuesPoints = data.FieldOrDefault<int?>("total_rejected_lookup_values_points");
        }
    }
}
