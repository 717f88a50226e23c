using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Brivitro.Model.Data.BusinessGlossary
{
    /// <summary>
    /// Relationship type with a title for each direction; IsReverse picks the direction this
    /// instance stands for.
    /// </summary>
    public class TermRelationshipTypeObject : Data.Interfaces.Initialization.DbDataReader.IInitializable
    {
        public int? TypeId { get; set; }
        public string Title { get; set; }
        public string TitleReverse { get; set; }
        public bool IsSymmetrical { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public bool IsReverse { get; set; }
        /// <summary>
        /// The title is picked from the direction flag; for symmetrical types both titles are
        /// expected to read the same way.
        /// </summary>
        public RelationshipTypeWithDirection RelationshipType => new RelationshipTypeWithDirection(this.TypeId, this.IsReverse ? this.TitleReverse : this.Title, this.IsReverse);
        public virtual void Initialize(System.Data.Common.DbDataReader dataRow)
        {
            // Read as a non-nullable int, so a null type id in the row throws even though the
            // property is nullable.
            this.TypeId = dataRow.Field<int>("type_id");
            this.Title = dataRow.Field<string>("title");
            this.TitleReverse = dataRow.Field<string>("title_reverse");
            this.IsSymmetrical = dataRow.Field<bool>("is_symmetrical");
            this.CreationDate = dataRow.Field<DateTime>("creation_date");
            this.CreatedBy = dataRow.Field<string>("created_by");
            this.LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            this.ModifiedBy = dataRow.Field<string>("modified_by");
            this.SourceId = dataRow.Field<int?>("source_id");
            this.IsReverse = dataRow.Field<bool>("is_reverse");
        }
        public override string ToString()
        {
            return this.Title;
        }
        /// <summary>
        /// Term can be shown in one direction - normal or reverse, by default term relationship is in normal direction
        /// When assigning relation between two terms direction can be defined
        /// When term A is assigned to term B direction is normal and relationship type shows as defined in database
        /// When term B is assigned to term A direction is reverse and Out should be replaced with In and In with Out
        /// </summary>
        [Serializable]
        public class RelationshipTypeWithDirection : IEquatable<RelationshipTypeWithDirection>
        {
            public int? TypeId { get; set; }
            public string TypeTitle { get; set; }
            public bool IsReverse { get; set; }

            public RelationshipTypeWithDirection(int? typeId, string typeTitle, bool isReverse)
            {
                this.TypeId = typeId;
                this.TypeTitle = typeTitle;
                this.IsReverse = isReverse;
            }
            public override string ToString()
            {
                return this.TypeTitle;
            }

            /// <summary>
            /// Two instances are equal when type id and direction match; the title plays no part,
            /// so renaming a type does not change equality.
            /// </summary>
            public override bool Equals(object obj)
            {
                return Equals(obj as RelationshipTypeWithDirection);
            }

            public bool Equals(RelationshipTypeWithDirection other)
            {
                return other != null &&
                       EqualityComparer<int?>.Default.Equals(TypeId, other.TypeId) &&
                       IsReverse == other.IsReverse;
            }

            public override int GetHashCode()
            {
                // Hashes the same two fields that Equals compares, so equal instances hash the
                // same.
                return (unchecked(1168576973 * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(TypeId)) * -1521134295 + IsReverse.GetHashCode());
            }
        }
    }
}
