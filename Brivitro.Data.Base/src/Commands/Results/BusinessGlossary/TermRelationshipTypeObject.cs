/*
 * Describes a kind of term relationship read from a data row, with a forward title and a reverse
 * title. RelationshipTypeWithDirection is the small value that relationship rows hold: it pairs
 * the type id with the title for one direction. Its equality and hash use only the id and the
 * direction, so two instances compare equal whatever title they carry.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System;
using System.Data;
using System.Collections.Generic;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class TermRelationshipTypeObject : IInitializable
    {
        #region Properties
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
        /// The title shown depends on the reverse flag: reverse rows show TitleReverse and the others
        /// show Title. A new instance is built on every read.
        /// </summary>
        public RelationshipTypeWithDirection RelationshipType => new RelationshipTypeWithDirection(TypeId, IsReverse ? TitleReverse : Title, IsReverse);

        #endregion
        #region IInitializable

        public void Initialize(System.Data.DataRow dataRow)
        {
            // type_id, is_symmetrical and is_reverse are read as non-nullable, so DBNull in them
            // throws even though TypeId is int?.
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
        #endregion

        #region Methods
        /// <summary>
        /// Always returns the forward Title, even when IsReverse is set; RelationshipType gives the
        /// direction-aware title.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
        #endregion

        #region RelationshipTypeWithDirection
        [Serializable]
        public class RelationshipTypeWithDirection : IEquatable<RelationshipTypeWithDirection>
        {
            #region Properties
            public int? TypeId { get; set; }
            public string TypeTitle { get; set; }
            public bool IsReverse { get; set; }
            #endregion

            #region Constructors
            public RelationshipTypeWithDirection(int? typeId, string typeTitle, bool isReverse)
            {
                TypeId = typeId;
                TypeTitle = typeTitle;
                IsReverse = isReverse;
            }
            #endregion

            #region Methods
            public override string ToString()
            {
                return TypeTitle;
            }

            public override bool Equals(object obj)
            {
                // Null, or any object that is not a RelationshipTypeWithDirection, compares
                // unequal.
                return Equals(obj as RelationshipTypeWithDirection);
            }

            /// <summary>
            /// TypeTitle is ignored: (5, owns, false) equals (5, Owns, false) but not (5, owns,
            /// true).
            /// </summary>
            public bool Equals(RelationshipTypeWithDirection other)
            {
                return other != null &&
                       EqualityComparer<int?>.Default.Equals(TypeId, other.TypeId) &&
                       IsReverse == other.IsReverse;
            }

            public override int GetHashCode()
            {
                // Mixes the same two fields Equals uses, so equal instances hash alike, and
                // overflow wraps in an unchecked context. Both fields are settable, so changing
                // them after the instance is stored in a hashed collection leaves it under its old
                // hash.
                var hashCode = 1168576973;
                hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(TypeId);
                hashCode = hashCode * -1521134295 + IsReverse.GetHashCode();
                return hashCode;
            }
            #endregion
        }
        #endregion

    }
}
