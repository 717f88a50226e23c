/*
 * Keeps documentation-progress points for navigation tree nodes as pairs of achieved and total
 * points per area (object, columns, relations, keys, triggers, parameters and three lookup-value
 * states). The interface describes a node, the extension block adds computed lookup-value sums,
 * and the abstract base class stores the fields. The base class can fill them in three ways: zero
 * them, load them from a ProgressObjectBase row, or copy them from another node. Each of the three
 * also sets PointsSum and TotalPointsSum: zero when emptied, otherwise Points and TotalPoints. The
 * folder node class supplies the identity members that the base class lacks.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Progress
{
    /// <summary>
    /// Progress points for a tree node: each area has achieved points and a total, and these are
    /// summed for display.
    /// </summary>
    public interface INavigationObjectWithProgress
    {
        int Id { get; }
        SharedObjectTypeEnum.ObjectType ObjectTypeEnum { get; }
        string Title { get; set; }
        /// <summary>
        /// The node's overall achieved points; SetNodeProgress reads it from the row's Points
        /// field.
        /// </summary>
        int Points { get; set; }
        /// <summary>
        /// The node's overall total; SetNodeProgress fills it from the row's field named Total, not
        /// TotalPoints.
        /// </summary>
        int TotalPoints { get; set; }
        int ColumnsPoints { get; set; }
        int TotalColumnsPoints { get; set; }
        int FKRelationsPoints { get; set; }
        int PKRelationsPoints { get; set; }
        int KeysPoints { get; set; }
        int TriggersPoints { get; set; }
        int ParametersPoints { get; set; }
        int TotalParametersPoints { get; set; }
        int TotalTriggersPoints { get; set; }
        int TotalKeysPoints { get; set; }
        int TotalPKRelationsPoints { get; set; }
        int TotalFKRelationsPoints { get; set; }
        int TotalObjectPoints { get; set; }
        int ObjectPoints { get; set; }
        int ApprovedLookupValuesPoints { get; set; }
        int TotalApprovedLookupValuesPoints { get; set; }
        int ForReviewLookupValuesPoints { get; set; }
        int TotalForReviewLookupValuesPoints { get; set; }
        int RejectedLookupValuesPoints { get; set; }
        int TotalRejectedLookupValuesPoints { get; set; }
        /// <summary>
        /// In the base class this is always written together with Points, as a copy of it, or as
        /// zero when the node is emptied.
        /// </summary>
        int PointsSum { get; set; }
        int TotalPointsSum { get; set; }
        /// <summary>
        /// Nullable, and none of the three fill methods below writes it, so its value depends only
        /// on whoever sets it directly.
        /// </summary>
        int? ProgressValue { get; set; }
        void SetEmptyNodeProgress();
        void SetNodeProgress(ProgressObjectBase row);
        void CopyNodeProgress(INavigationObjectWithProgress other);
    }

    // net48 has no default interface members: the two sums are extension properties.
    public static class NavigationObjectWithProgressExtensions
    {
        /// <summary>
        /// These members are computed on every read and never stored, so they always reflect the
        /// current part values.
        /// </summary>
        extension(INavigationObjectWithProgress node)
        {
        /// <summary>
        /// Lookup-value progress is the sum of the approved, for-review and rejected parts, for
        /// both achieved and total points.
        /// </summary>
        public int LookupValuesPoints => node.ApprovedLookupValuesPoints + node.ForReviewLookupValuesPoints + node.RejectedLookupValuesPoints;
        // For example, totals of 4 approved, 2 for-review and 1 rejected give
        // TotalLookupValuesPoints = 7.
        public int TotalLookupValuesPoints => node.TotalApprovedLookupValuesPoints + node.TotalForReviewLookupValuesPoints + node.TotalRejectedLookupValuesPoints;
        }
    }

    /// <summary>
    /// Holds the point fields shared by progress nodes; subclasses supply Id, type and title to
    /// complete the interface.
    /// </summary>
    public abstract class NavigationObjectWithProgress
    {
        /// <summary>
        /// The base class does not implement INavigationObjectWithProgress itself; a subclass must
        /// declare the interface and add Id, ObjectTypeEnum and Title, as the folder node does.
        /// </summary>
        public int Points { get; set; }
        public int TotalPoints { get; set; }
        public int ColumnsPoints { get; set; }
        public int TotalColumnsPoints { get; set; }
        public int FKRelationsPoints { get; set; }
        public int PKRelationsPoints { get; set; }
        public int KeysPoints { get; set; }
        public int TriggersPoints { get; set; }
        public int ParametersPoints { get; set; }
        public int TotalParametersPoints { get; set; }
        public int TotalTriggersPoints { get; set; }
        public int TotalKeysPoints { get; set; }
        public int TotalPKRelationsPoints { get; set; }
        public int TotalFKRelationsPoints { get; set; }
        public int TotalObjectPoints { get; set; }
        public int ObjectPoints { get; set; }
        public int ApprovedLookupValuesPoints { get; set; }
        public int TotalApprovedLookupValuesPoints { get; set; }
        public int ForReviewLookupValuesPoints { get; set; }
        public int TotalForReviewLookupValuesPoints { get; set; }
        public int RejectedLookupValuesPoints { get; set; }
        public int TotalRejectedLookupValuesPoints { get; set; }
        public int PointsSum { get; set; }
        public int TotalPointsSum { get; set; }
        /// <summary>
        /// Virtual, unlike the other fields, so a subclass may replace how the progress value is
        /// stored or computed.
        /// </summary>
        public virtual int? ProgressValue { get; set; }

        /// <summary>
        /// ProgressValue is left untouched here, so a node keeps any progress value it already had.
        /// </summary>
        public void SetEmptyNodeProgress()
        {
            // Every point field is reset, achieved and total alike, so the lookup-value extension
            // sums also read 0 afterwards.
            Points = 0;
            TotalPoints = 0;
            TotalColumnsPoints = 0;
            ColumnsPoints = 0;
            TotalFKRelationsPoints = 0;
            FKRelationsPoints = 0;
            TotalKeysPoints = 0;
            KeysPoints = 0;
            TotalObjectPoints = 0;
            ObjectPoints = 0;
            TotalParametersPoints = 0;
            ParametersPoints = 0;
            TotalPKRelationsPoints = 0;
            PKRelationsPoints = 0;
            TotalTriggersPoints = 0;
            TriggersPoints = 0;
            ApprovedLookupValuesPoints = 0;
            TotalApprovedLookupValuesPoints = 0;
            ForReviewLookupValuesPoints = 0;
            TotalForReviewLookupValuesPoints = 0;
            RejectedLookupValuesPoints = 0;
            TotalRejectedLookupValuesPoints = 0;
            PointsSum = 0;
            TotalPointsSum = 0;
        }

        /// <summary>
        /// Null counts in the row become 0. Row FK and PK relation fields are the "Tr"-prefixed
        /// ones.
        /// </summary>
        public void SetNodeProgress(ProgressObjectBase row)
        {
            // A null Points in the row gives 0 here, and PointsSum then also becomes 0.
            Points = row.Points.GetValueOrDefault();
            TotalPoints = row.Total.GetValueOrDefault();

            // The assignments come in achieved/total pairs; a new area needs both halves added
            // here, in CopyNodeProgress and in SetEmptyNodeProgress to stay consistent.
            ObjectPoints = row.ObjectPoints.GetValueOrDefault();
            TotalObjectPoints = row.TotalObjectPoints.GetValueOrDefault();

            ColumnsPoints = row.ColumnsPoints.GetValueOrDefault();
            TotalColumnsPoints = row.TotalColumnsPoints.GetValueOrDefault();

            FKRelationsPoints = row.TrFkRelationsPoints.GetValueOrDefault();
            TotalFKRelationsPoints = row.TotalTrFkRelationsPoints.GetValueOrDefault();

            PKRelationsPoints = row.TrPkRelationsPoints.GetValueOrDefault();
            TotalPKRelationsPoints = row.TotalTrPkRelationsPoints.GetValueOrDefault();

            KeysPoints = row.KeysPoints.GetValueOrDefault();
            TotalKeysPoints = row.TotalKeysPoints.GetValueOrDefault();

            TriggersPoints = row.TriggersPoints.GetValueOrDefault();
            TotalTriggersPoints = row.TotalTriggersPoints.GetValueOrDefault();

            ParametersPoints = row.ParametersPoints.GetValueOrDefault();
            TotalParametersPoints = row.TotalParametersPoints.GetValueOrDefault();

            // These six fields feed LookupValuesPoints and TotalLookupValuesPoints, so loading
            // them updates those sums too.
            ApprovedLookupValuesPoints = row.ApprovedLookupValuesPoints.GetValueOrDefault();
            TotalApprovedLookupValuesPoints = row.TotalApprovedLookupValuesPoints.GetValueOrDefault();
            ForReviewLookupValuesPoints = row.ForReviewLookupValuesPoints.GetValueOrDefault();
            TotalForReviewLookupValuesPoints = row.TotalForReviewLookupValuesPoints.GetValueOrDefault();
            RejectedLookupValuesPoints = row.RejectedLookupValuesPoints.GetValueOrDefault();
            TotalRejectedLookupValuesPoints = row.TotalRejectedLookupValuesPoints.GetValueOrDefault();

            // The sums mirror the node's own Points and Total, not the per-area fields.
            PointsSum = Points;
            TotalPointsSum = TotalPoints;
        }

        /// <summary>
        /// A null source leaves all fields as they were.
        /// </summary>
        public void CopyNodeProgress(INavigationObjectWithProgress other)
        {
            if (other == null)
            {
                return;
            }

            // The source is read through the interface, so any implementation can be copied,
            // including a folder node.
            Points = other.Points;
            TotalPoints = other.TotalPoints;

            ObjectPoints = other.ObjectPoints;
            TotalObjectPoints = other.TotalObjectPoints;

            ColumnsPoints = other.ColumnsPoints;
            TotalColumnsPoints = other.TotalColumnsPoints;

            FKRelationsPoints = other.FKRelationsPoints;
            TotalFKRelationsPoints = other.TotalFKRelationsPoints;

            PKRelationsPoints = other.PKRelationsPoints;
            TotalPKRelationsPoints = other.TotalPKRelationsPoints;

            KeysPoints = other.KeysPoints;
            TotalKeysPoints = other.TotalKeysPoints;

            TriggersPoints = other.TriggersPoints;
            TotalTriggersPoints = other.TotalTriggersPoints;

            ParametersPoints = other.ParametersPoints;
            TotalParametersPoints = other.TotalParametersPoints;

            ApprovedLookupValuesPoints = other.ApprovedLookupValuesPoints;
            TotalApprovedLookupValuesPoints = other.TotalApprovedLookupValuesPoints;
            ForReviewLookupValuesPoints = other.ForReviewLookupValuesPoints;
            TotalForReviewLookupValuesPoints = other.TotalForReviewLookupValuesPoints;
            RejectedLookupValuesPoints = other.RejectedLookupValuesPoints;
            TotalRejectedLookupValuesPoints = other.TotalRejectedLookupValuesPoints;

            // The sums are rebuilt from the copied Points and TotalPoints, not taken from
            // other.PointsSum, so a source whose sum differs from its Points does not pass that
            // difference on.
            PointsSum = Points;
            TotalPointsSum = TotalPoints;
        }
    }

    /// <summary>
    /// A progress node for a folder. It has no database row, so Id is always -1.
    /// </summary>
    public class NavigationObjectWithProgressForFolderNode : NavigationObjectWithProgress, INavigationObjectWithProgress
    {
        /// <summary>
        /// The title can change later through the Title setter, while the object type is fixed at
        /// construction.
        /// </summary>
        string title;
        private readonly SharedObjectTypeEnum.ObjectType objectType;

        /// <summary>
        /// No point fields are set here, so a new folder node starts with every point at 0 until
        /// one of the fill methods is called.
        /// </summary>
        public NavigationObjectWithProgressForFolderNode(string title,
            SharedObjectTypeEnum.ObjectType objectType)
        {
            this.title = title;
            this.objectType = objectType;
        }

        public int Id => -1;

        /// <summary>
        /// Returns the type given to the constructor, so folder nodes of different types can be
        /// told apart even though they share the same Id.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => objectType;

        /// <summary>
        /// Reads and writes the same field the constructor set, so renaming a folder node changes
        /// only its title, never its points.
        /// </summary>
        public string Title { get => title; set => title = value; }
    }   
}
