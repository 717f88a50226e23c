/*
 * An id and type pair compared by value. Equals and GetHashCode both use ObjectId and ObjectType,
 * so equal pairs match as keys in dictionaries and sets.
 */
using System;
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ObjectWithIdAndType: IObjectIdAndType
    {
        public ObjectWithIdAndType(int objectId, string objectType)
        {
            ObjectId = objectId;
            ObjectType = objectType;
        }

        public int ObjectId { get; set; }
        public string ObjectType { get; set; }

        public override int GetHashCode()
        {
            return HashCode.Combine(ObjectId, ObjectType);
        }

        public override bool Equals(object obj)
        {
            if (obj is ObjectWithIdAndType withIdAndType)
            {
                // String == is ordinal and case-sensitive, so "Table" and "table" do not match.
                // Only another ObjectWithIdAndType can be equal, never an ObjectIdWithType with
                // the same values.
                return ObjectId == withIdAndType.ObjectId && ObjectType == withIdAndType.ObjectType;
            }
            return false;
        }

    }
}
