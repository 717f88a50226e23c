/*
 * Describes a link between a parent object and a linked object, each identified by an id and a
 * type string. The type strings are resolved to enum values on demand. Instances come from a
 * reader row, from a selectable parent, from explicit values, or as a copy moved under a new
 * parent id. Equality and hashing use only the two ids and the two type strings, so links that
 * differ only in IsImportant count as the same link in sets and dictionaries.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.Common.Objects
{
    /// <summary>
    /// Contains relevant metadata about objects related with area or domain.
    /// </summary>
    public class LinkedObject : IInitializable
    {
        public int ParentId { get; set; }
        public string ParentObjectType { get; set; }
        /// <summary>
        /// Resolution chain: it first tries the string as an object type. If that gives null, it
        /// parses the string as a database class and maps that class to an object type. If both
        /// give null, it falls back to UnresolvedEntity.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ParentObjectTypeEnum
        {
            get
            {
                return SharedObjectTypeEnum.StringToType(ParentObjectType)
                    ?? SharedDatabaseClassEnum.GetDatabaseClassObjectType(SharedDatabaseClassEnum.StringToType(ParentObjectType, true))
                    ?? SharedObjectTypeEnum.ObjectType.UnresolvedEntity;
            }
        }
        public int LinkedObjectId { get; set; }
        public string LinkedObjectType { get; set; }
        public bool IsImportant { get; set; }
        /// <summary>
        /// Same chain as ParentObjectTypeEnum, but wrapped in a catch, so any exception thrown
        /// while parsing also yields UnresolvedEntity.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType LinkedObjectTypeEnum
        {
            get
            {
                try
                {
                    return SharedObjectTypeEnum.StringToType(LinkedObjectType)
                    ?? SharedDatabaseClassEnum.GetDatabaseClassObjectType(SharedDatabaseClassEnum.StringToType(LinkedObjectType, true))
                    ?? SharedObjectTypeEnum.ObjectType.UnresolvedEntity;
                }catch
                {
                    return SharedObjectTypeEnum.ObjectType.UnresolvedEntity;
                }
            }
        }

        public LinkedObject() { }

        /// <summary>
        /// The parent's enum type is stored in its string form, and IsImportant stays false.
        /// </summary>
        public LinkedObject(int linkedObjectId, string linkedObjectType, IDomainsAreasLinkSelectable domainsAreasLinkSelectable)
        {
            LinkedObjectId = linkedObjectId;
            LinkedObjectType = linkedObjectType;
            ParentId = domainsAreasLinkSelectable.Id;
            ParentObjectType = domainsAreasLinkSelectable.ObjectType.TypeToString();
        }

        /// <summary>
        /// IsImportant stays false here.
        /// </summary>
        public LinkedObject(int linkedObjectId, string linkedObjectType, int parentId, string parentObjectType)
        {
            LinkedObjectId = linkedObjectId;
            LinkedObjectType = linkedObjectType;
            ParentId = parentId;
            ParentObjectType = parentObjectType;
        }

        public LinkedObject(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Copies the types, the linked id and IsImportant, and only replaces ParentId; the copy is
        /// therefore not Equal to the source unless newParentId matches.
        /// </summary>
        public LinkedObject(LinkedObject linkedObject, int newParentId)
        {
            ParentId = newParentId;
            ParentObjectType = linkedObject.ParentObjectType;
            LinkedObjectId = linkedObject.LinkedObjectId;
            LinkedObjectType = linkedObject.LinkedObjectType;
            IsImportant = linkedObject.IsImportant;
        }

        /// <summary>
        /// Maps data from data Reader to designated column in the class
        /// </summary>
        /// <param name="data">Database reader object</param>
        public void Initialize(DbDataReader data)
        {
            ParentId = data.Field<int>("parent_id");
            ParentObjectType = data.Field<string>("parent_object_type");
            LinkedObjectId = data.Field<int>("linked_object_id");
            LinkedObjectType = data.Field<string>("linked_object_type");
            // Read as a non-nullable bool.
            IsImportant = data.Field<bool>("is_important");
        }

        /// <summary>
        /// Combines the same four fields that Equals compares, which keeps equal links hashing
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return System.HashCode.Combine(ParentId, ParentObjectType, LinkedObjectId, LinkedObjectType);
        }

        /// <summary>
        /// String comparison with == is ordinal and case-sensitive, so type strings differing only
        /// in case make links unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is LinkedObject linkedObj
                && ParentId == linkedObj.ParentId
                && ParentObjectType == linkedObj.ParentObjectType
                && LinkedObjectId == linkedObj.LinkedObjectId
                && LinkedObjectType == linkedObj.LinkedObjectType;
        }
    }
}
