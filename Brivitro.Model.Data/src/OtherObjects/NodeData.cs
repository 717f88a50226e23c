/*
 * Describes one node of the object tree: its object type and id, an optional database class, up to
 * two enclosing containers, a parent object and an untyped CustomInfo payload. The nested Factory
 * builds each node kind through one of three constructors, choosing which fields are filled and
 * what goes into CustomInfo. Equals and GetHashCode cover the same ten fields, so nodes can serve
 * as dictionary or set keys. ToString yields the Type_Id string that NodeForHyperLinkEdit exposes
 * as its Id.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using System;

namespace Brivitro.Model.Data.OtherObjects
{
    public class NodeData
    {
        public static class Factory
        {
            /// <summary>
            /// Glossary nodes use Glossary as their own class and have no container or CustomInfo.
            /// </summary>
            public static NodeData GetGlossaryNodeData(int glossaryId)
                => new NodeData(glossaryId, SharedObjectTypeEnum.ObjectType.Glossary, SharedDatabaseClassEnum.DatabaseClass.Glossary, null);
            /// <summary>
            /// The database type is stored as boxed CustomInfo, not in a typed property, so readers
            /// must unbox it from there.
            /// </summary>
            public static NodeData GetDatabaseNodeData(int databaseId, SharedDatabaseTypeEnum.DatabaseType databaseType, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
                => new NodeData(databaseId, SharedObjectTypeEnum.ObjectType.Database, databaseClass, databaseType);
            /// <summary>
            /// A Database documentation node needs a database type and throws ArgumentException
            /// without one; any other object type accepts null, which then leaves CustomInfo null.
            /// </summary>
            public static NodeData GetDocumentationNodeData(int documentationId, SharedObjectTypeEnum.ObjectType documentationObjectType, SharedDatabaseTypeEnum.DatabaseType? documentationDatabaseType = null, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
            {
                if (documentationObjectType == SharedObjectTypeEnum.ObjectType.Database && !documentationDatabaseType.HasValue)
                {
                    throw new ArgumentException("Documentation database type cannot be null", nameof(documentationDatabaseType));
                }
                return new NodeData(documentationId, documentationObjectType, databaseClass, documentationDatabaseType);
            }
            /// <summary>
            /// Uses the public constructor: the database id becomes ContainerId with ContainerType
            /// Database, and CustomInfo gets a LinkedSourceImageInfo only when linkedSourceId has a
            /// value, so a node with a null id carries no image info.
            /// </summary>
            public static NodeData GetLinkedSourceNodeData(int? linkedSourceId, int? linkedSourceDatabaseId, string linkedSourceDatabaseType, string linkedSourceSource)
                => new NodeData(linkedSourceId, SharedObjectTypeEnum.ObjectType.LinkedSource, null, null, null, null, linkedSourceDatabaseId, SharedObjectTypeEnum.ObjectType.Database, null, null, linkedSourceId.HasValue ? (object)new LinkedSourceImageInfo(linkedSourceDatabaseType, linkedSourceSource) : null);
            /// <summary>
            /// Resolves to the private nine-argument constructor: the glossary is the container,
            /// parentObjectId becomes ParentObjectId and termTypeTitle is stored as CustomInfo.
            /// </summary>
            public static NodeData GetGlossaryEntryNodeData(int entryId, int glossaryId, int? parentObjectId, string termTypeTitle)
                => new NodeData(entryId, SharedObjectTypeEnum.ObjectType.Term, null, glossaryId, SharedObjectTypeEnum.ObjectType.Glossary, SharedDatabaseClassEnum.DatabaseClass.Glossary, null, parentObjectId, termTypeTitle);

            public static NodeData GetDomainNodeData(int domainId, SharedDatabaseClassEnum.DatabaseClass domainClass)
                => new NodeData(domainId, SharedObjectTypeEnum.ObjectType.Domain, domainClass, null);

            public static NodeData GetAreaNodeData(int areaId, int? parentAreaId, SharedDatabaseClassEnum.DatabaseClass areaClass, int domainId)
            {
                // Area classes get their domain class as container class, e.g.
                // DataArea gives DataDomain; any other class leaves it null.
                var containerClass = areaClass switch
                {
                    SharedDatabaseClassEnum.DatabaseClass.BusinessArea => SharedDatabaseClassEnum.DatabaseClass.BusinessDomain,
                    SharedDatabaseClassEnum.DatabaseClass.DataArea => SharedDatabaseClassEnum.DatabaseClass.DataDomain,
                    _ => (SharedDatabaseClassEnum.DatabaseClass?)null
                };
                // domainId becomes ContainerId and parentAreaId becomes ParentObjectId; for
                // example a DataArea under domain 3 gets container Domain 3 of class DataDomain.
                return new NodeData(areaId, SharedObjectTypeEnum.ObjectType.Area, areaClass, domainId, SharedObjectTypeEnum.ObjectType.Domain, containerClass, null, parentAreaId, null);
            }

            /// <summary>
            /// CustomInfo holds an ObjectImageInfo whose type is the string form of Lookup, with
            /// subtype, source and status left null.
            /// </summary>
            public static NodeData GetLookupNodeData(int lookupId, int databaseId, SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
                => new NodeData(lookupId, SharedObjectTypeEnum.ObjectType.Lookup, null, databaseId, SharedObjectTypeEnum.ObjectType.Database, databaseClass, null, null,
                    new ObjectImageInfo(SharedObjectTypeEnum.ObjectType.Lookup.TypeToString(), null, null, null));
        }

        public NodeData() { }

        /// <summary>
        /// Of the three constructors only this one fills the linkable container fields, and none of
        /// the Factory methods pass values for them; ParentObjectId stays null here.
        /// </summary>
        public NodeData(int? id, SharedObjectTypeEnum.ObjectType type,
            SharedDatabaseClassEnum.DatabaseClass? databaseClass,
            int? linkableContainerId, SharedObjectTypeEnum.ObjectType? linkableContainerType, SharedDatabaseClassEnum.DatabaseClass? linkableContainerClass,
            int? containerId, SharedObjectTypeEnum.ObjectType? containerType, SharedDatabaseClassEnum.DatabaseClass? containerClass,
            SharedObjectTypeEnum.ObjectType? containedObjectsObjectType,
            object customInfo)
        {
            this.Id = id;
            this.Type = type;
            this.Class = databaseClass;
            this.LinkableContainerId = linkableContainerId;
            this.LinkableContainerType = linkableContainerType;
            this.LinkableContainerClass = linkableContainerClass;
            this.ContainerId = containerId;
            this.ContainerType = containerType;
            this.ContainerClass = containerClass;
            this.ContainedObjectsObjectType = containedObjectsObjectType;
            this.CustomInfo = customInfo;
        }

        /// <summary>
        /// The only constructor that sets ParentObjectId, which has no setter and is fixed after
        /// construction.
        /// </summary>
        private NodeData(int? id, SharedObjectTypeEnum.ObjectType type,
            SharedDatabaseClassEnum.DatabaseClass? databaseClass,
            int? containerId, SharedObjectTypeEnum.ObjectType? containerType, SharedDatabaseClassEnum.DatabaseClass? containerClass,
            SharedObjectTypeEnum.ObjectType? containedObjectsObjectType, int? parentObjectId,
            object customInfo)
        {
            this.Id = id;
            this.Type = type;
            this.Class = databaseClass;
            this.ContainerId = containerId;
            this.ContainerType = containerType;
            this.ContainerClass = containerClass;
            this.ContainedObjectsObjectType = containedObjectsObjectType;
            this.ParentObjectId = parentObjectId;
            this.CustomInfo = customInfo;
        }

        /// <summary>
        /// Leaves all container fields and ParentObjectId null.
        /// </summary>
        private NodeData(int? id, SharedObjectTypeEnum.ObjectType type, SharedDatabaseClassEnum.DatabaseClass? databaseClass, object customInfo)
        {
            this.Id = id;
            this.Type = type;
            this.Class = databaseClass;
            this.CustomInfo = customInfo;
        }

        public int? Id { get; set; }

        public SharedObjectTypeEnum.ObjectType Type { get; set; }

        public SharedDatabaseClassEnum.DatabaseClass? Class { get; set; }

        public int? LinkableContainerId { get; set; }

        public SharedObjectTypeEnum.ObjectType? LinkableContainerType { get; set; }

        public SharedDatabaseClassEnum.DatabaseClass? LinkableContainerClass { get; set; }

        public int? ContainerId { get; set; }

        public SharedObjectTypeEnum.ObjectType? ContainerType { get; set; }

        public SharedDatabaseClassEnum.DatabaseClass? ContainerClass { get; set; }

        public SharedObjectTypeEnum.ObjectType? ContainedObjectsObjectType { get; set; }

        public int? ParentObjectId { get; }

        public object CustomInfo { get; set; }

        /// <summary>
        /// Both look up the shared support entry for Type on every read rather than caching it.
        /// </summary>
        public bool IsFolder => ObjectTypeSupportHelper.GetSharedSupport(Type).IsFolder;
        public bool IsContainer => ObjectTypeSupportHelper.GetSharedSupport(Type).IsContainer;

        public bool IsLinkableContainer => SharedObjectTypeEnum.IsLinkableContainer(Type);

        /// <summary>
        /// True only with a container id plus a class or type: id 5 with type Database gives true,
        /// id 5 with neither gives false, and no id always gives false.
        /// </summary>
        public bool IsInLinkableContainer => LinkableContainerId.HasValue && (LinkableContainerClass.HasValue || LinkableContainerType.HasValue);

        /// <summary>
        /// ParentObjectId and CustomInfo are not compared, so two nodes differing only in those are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is not NodeData nodeData)
            {
                return false;
            }

            return Id == nodeData.Id
                && Type == nodeData.Type
                && Class == nodeData.Class
                && LinkableContainerId == nodeData.LinkableContainerId
                && LinkableContainerType == nodeData.LinkableContainerType
                && LinkableContainerClass == nodeData.LinkableContainerClass
                && ContainerId == nodeData.ContainerId
                && ContainerType == nodeData.ContainerType
                && ContainerClass == nodeData.ContainerClass
                && ContainedObjectsObjectType == nodeData.ContainedObjectsObjectType;
        }

        public override int GetHashCode()
        {
            // HashCode.Combine takes at most eight values, so the ten fields compared by Equals
            // are combined in groups; hashing any field Equals ignores would break equal nodes
            // having equal hashes.
            return HashCode.Combine(HashCode.Combine(Id, Type, Class),
                HashCode.Combine(LinkableContainerId, LinkableContainerType, LinkableContainerClass),
                HashCode.Combine(ContainerId, ContainerType, ContainerClass),
                ContainedObjectsObjectType);
        }

        /// <summary>
        /// Term with Id 12 gives "Term_12"; a null Id gives "Term_".
        /// </summary>
        public override string ToString()
            => $"{Type}_{Id}";
    }
}
