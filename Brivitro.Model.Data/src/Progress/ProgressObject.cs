/*
 * Holds documentation progress counts read from a data reader row: ProgressObject reads sixteen
 * nullable point/total pairs, and ProgressWithIdAndTypeObject adds an id and object type on top.
 * The derived constructor uses the base's parameterless constructor, then its own Initialize
 * override reads id and object_type before delegating to the base, so each column is read once.
 * Every named column must exist in the row, since Field throws on a missing one.
 */
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Progress
{
    /// <summary>
    /// Adds the object's identity to the progress counts so rows from different objects can be told
    /// apart.
    /// </summary>
    public class ProgressWithIdAndTypeObject : ProgressObject, IInitializable
    {
        public int Id { get; set; }
        public string ObjectType { get; set; }


        public ProgressWithIdAndTypeObject()
        {

        }

        /// <summary>
        /// The implicit base constructor is the empty one, so the virtual Initialize is called only
        /// from here and not twice.
        /// </summary>
        public ProgressWithIdAndTypeObject(DbDataReader data)
        {
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            // Read as non-nullable int, so a NULL id fails with a wrapped exception rather than
            // becoming 0.
            Id = data.Field<int>("id");
            ObjectType = data.Field<string>("object_type");
            base.Initialize(data);
        }
    }

    /// <summary>
    /// Each metric is stored as a pair of earned points and total possible points, for the object
    /// itself and for columns, relations in both directions, triggers, keys and parameters.
    /// </summary>
    public class ProgressObject : IInitializable
    {
        #region Properties

        public int? Points { get; set; }
        public int? Total { get; set; }
        public int? ObjectPoints { get; set; }
        public int? TotalObjectPoints { get; set; }
        public int? ColumnsPoints { get; set; }
        public int? TotalColumnsPoints { get; set; }
        public int? TrFkRelationsPoints { get; set; }
        public int? TotalTrFkRelationsPoints { get; set; }
        public int? TrPkRelationsPoints { get; set; }
        public int? TotalTrPkRelationsPoints { get; set; }
        public int? TriggersPoints { get; set; }
        public int? TotalTriggersPoints { get; set; }
        public int? KeysPoints { get; set; }
        public int? TotalKeysPoints { get; set; }
        public int? ParametersPoints { get; set; }
        public int? TotalParametersPoints { get; set; }

        #endregion

        #region Constructors

        public ProgressObject()
        {

        }

        /// <summary>
        /// Fills the counts straight from the current row; the reader must already be positioned on
        /// a row.
        /// </summary>
        public ProgressObject(DbDataReader data)
        {
            Initialize(data);
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Virtual so a subclass can read extra columns and then call this to fill the counts.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            // All counts are int?, so a NULL in any column leaves that property null instead of
            // throwing.
            Points = data.Field<int?>("points");
            Total = data.Field<int?>("total");
            ObjectPoints = data.Field<int?>("object_points");
            TotalObjectPoints = data.Field<int?>("total_object_points");
            ColumnsPoints = data.Field<int?>("columns_points");
            TotalColumnsPoints = data.Field<int?>("total_columns_points");
            TrFkRelationsPoints = data.Field<int?>("tr_fk_relations_points");
            TotalTrFkRelationsPoints = data.Field<int?>("total_tr_fk_relations_points");
            TrPkRelationsPoints = data.Field<int?>("tr_pk_relations_points");
            TotalTrPkRelationsPoints = data.Field<int?>("total_tr_pk_relations_points");
            TriggersPoints = data.Field<int?>("triggers_points");
            TotalTriggersPoints = data.Field<int?>("total_triggers_points");
            KeysPoints = data.Field<int?>("keys_points");
            TotalKeysPoints = data.Field<int?>("total_keys_points");
            ParametersPoints = data.Field<int?>("parameters_points");
            TotalParametersPoints = data.Field<int?>("total_parameters_points");
        }

        #endregion
    }
}
