/*
 * Describes a relationship type that reads in two directions, with a title for each, loaded from a
 * reader row. RelationshipType packs the type id, the title for the current direction and the
 * direction flag into a RelationshipTypeWithDirection. That is the value the editable relationship
 * classes store and compare. Two such values are equal when their type id and direction match,
 * whatever their titles.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class TermRelationshipTypeObject : IInitializable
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
        /// Picks TitleReverse when IsReverse is true and Title otherwise. Each access returns a new
        /// instance.
        /// </summary>
        public RelationshipTypeWithDirection RelationshipType => new RelationshipTypeWithDirection(this.TypeId, this.IsReverse ? this.TitleReverse : Title, this.IsReverse);

        public virtual void Initialize(DbDataReader dataRow)
        {
            // Read as a non-nullable int, so after loading TypeId always has a value even though
            // the property allows null.
            TypeId = dataRow.Field<int>("type_id");
            Title = dataRow.Field<string>("title");
            TitleReverse = dataRow.Field<string>("title_reverse");
            IsSymmetrical = dataRow.Field<bool>("is_symmetrical");
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");
            IsReverse = dataRow.Field<bool>("is_reverse");
        }

        /// <summary>
        /// Always returns Title, even when IsReverse is set and RelationshipType uses TitleReverse.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }

        /// <summary>
        /// Serializable, so it can travel inside the serializable relationship rows that hold it.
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
                return TypeTitle;
            }

            /// <summary>
            /// Any object that is not a RelationshipTypeWithDirection, including null, compares
            /// unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                return Equals(obj as RelationshipTypeWithDirection);
            }

            /// <summary>
            /// TypeTitle is ignored: TypeId 4 forward and TypeId 4 reverse are unequal, while two
            /// forward values with a null TypeId are equal.
            /// </summary>
            public bool Equals(RelationshipTypeWithDirection other)
            {
                return other != null &&
                       EqualityComparer<int?>.Default.Equals(TypeId, other.TypeId) &&
                       IsReverse == other.IsReverse;
            }

            /// <summary>
            /// Hashes the same two fields that Equals compares, so equal values give equal hashes.
            /// </summary>
            public override int GetHashCode()
            {
                var hashCode = 1168576973;
                hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(TypeId);
                hashCode = hashCode * -1521134295 + IsReverse.GetHashCode();
                return hashCode;
            }
        }
    }
}
