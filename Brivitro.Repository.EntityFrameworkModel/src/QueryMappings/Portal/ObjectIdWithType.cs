/*
 * Key of an object id and a type string, compared by value; because Equals also compares runtime
 * types, an instance of a derived type never equals a base instance.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal
{
    public class ObjectIdWithType : ILink
    {
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }

        public ObjectIdWithType()
        {
        }

        public ObjectIdWithType(int objectId, string objectType)
        {
            ObjectId = objectId;
            ObjectType = objectType;
        }

        /// <summary>
        /// Chains to the string constructor after TypeToString, so it equals a string-built
        /// instance holding the same text.
        /// </summary>
        public ObjectIdWithType(int id, Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType type)
            : this(id, Brivitro.Shared.Enums.SharedObjectTypeEnum.TypeToString(type))
        {
        }

        /// <summary>Two pairs are equal when id and type are (used as dictionary keys).</summary>
        public override bool Equals(object obj) => obj is ObjectIdWithType other && other.GetType() == GetType()
            && other.ObjectId == ObjectId && other.ObjectType == ObjectType;

        /// <summary>
        /// Hashes the same two members Equals compares; keep both unchanged while an instance is
        /// used as a key.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(ObjectId, ObjectType);
    }
}
