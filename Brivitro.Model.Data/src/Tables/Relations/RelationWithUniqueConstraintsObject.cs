/*
 * Links a table relation to the ids and names of the unique constraints on its referenced (pk) and
 * referencing (fk) sides, read from one DbDataReader row.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Relations
{
    /// <summary>
    /// A relation with the unique keys on its two sides (the referenced key and the referencing one, when there is one).
    /// </summary>
    public class RelationWithUniqueConstraintsObject : IInitializable
    {
        public int? RelationId { get; set; }
        public int? PkUniqueConstraintId { get; set; }
        public string PkUniqueConstraintName { get; set; }
        public int? FkUniqueConstraintId { get; set; }
        public string FkUniqueConstraintName { get; set; }

        public RelationWithUniqueConstraintsObject() { }

        public RelationWithUniqueConstraintsObject(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            // Every column uses FieldOrDefault into a nullable or reference property, so any of
            // them, the relation id included, is null when absent or NULL; the fk pair is null
            // when the referencing side has no unique key.
            RelationId = data.FieldOrDefault<int?>("table_relation_id");
            PkUniqueConstraintId = data.FieldOrDefault<int?>("pk_unique_constraint_id");
            PkUniqueConstraintName = data.FieldOrDefault<string>("pk_unique_constraint_name");
            FkUniqueConstraintId = data.FieldOrDefault<int?>("fk_unique_constraint_id");
            FkUniqueConstraintName = data.FieldOrDefault<string>("fk_unique_constraint_name");
        }
    }
}
