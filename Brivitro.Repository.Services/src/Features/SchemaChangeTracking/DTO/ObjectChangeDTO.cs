/*
 * Describes one changed object in a schema update, with display and path names, class, type, ids
 * and tree keys for parent and child nodes. The constructor sets every field and derives Status
 * from the operation.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO
{
    public class ObjectChangeDTO
    {
        public int ChangeId { get; set; }
        public string DisplayName { get; set; }
        public string PathName { get; set; }
        public string Operation { get; set; }
        public ValueNameDTO Class { get; set; }
        public ValueNameDTO Type { get; set; }
        public string Description { get; set; }
        public int ObjectId { get; set; }
        public ValueNameDTO Status { get; set; }
        public int? ParentObjectId { get; set; }
        /// <summary>
        /// Get-only, so the constructor is the only place the parent key is set.
        /// </summary>
        public string ParentKey { get; }
        public string Key { get; set; }
        public bool? HasChildNodes { get; set; }
        /// <summary>
        /// Optional values default to null, except hasChildNodes, which defaults to false rather
        /// than unknown.
        /// </summary>
        public ObjectChangeDTO(int id, string displayName, string operation, ValueNameDTO objectClass, ValueNameDTO type,
            string description, int objectId, string key = null, string parentKey = null, int? parentObjectId = null,
            bool? hasChildNodes = false, string pathName = null)
        {
            ChangeId = id;
            DisplayName = displayName;
            PathName = pathName;
            Operation = operation;
            Class = objectClass;
            Type = type;
            Description = description;
            ObjectId = objectId;
            Key = key;
            ParentKey = parentKey;
            ParentObjectId = parentObjectId;
            HasChildNodes = hasChildNodes;
            // Gives "D" only for an operation exactly equal to "DELETED", since the comparison is
            // case-sensitive, so "deleted" gives "A". operation must be non-null because Equals is
            // called on it. Name is left unset.
            Status = new ValueNameDTO { Value = Operation.Equals("DELETED") ? "D" : "A" };
        }
    }
}
