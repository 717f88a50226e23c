/*
 * Adds a string value to an object id and type, with value equality over all three so duplicates
 * collapse in sets and dictionary keys.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Persistence.Features.CustomFields.Models;

public class ObjectIdWithValue : ObjectIdWithType
{
    public string Value { get; set; }

    public ObjectIdWithValue()
    {
    }

    public ObjectIdWithValue(int objectId, string objectType, string value) : base(objectId, objectType)
    {
        Value = value;
    }

    public override bool Equals(object obj)
    {
        // Subtype instances also compare equal when the three members match.
        return obj is ObjectIdWithValue objectIdWithValue &&
            ObjectId == objectIdWithValue.ObjectId &&
            ObjectType == objectIdWithValue.ObjectType &&
            Value == objectIdWithValue.Value;
    }

    public override int GetHashCode()
    {
        // Hashes the same three members as Equals, and a null Value is accepted.
        return HashCode.Combine(ObjectId, ObjectType, Value);
    }
}
