/*
 * Describes one object type through read-only metadata: its enum value, groups, display and table
 * strings, its database classes, and flags for the features it supports. There are only getters,
 * so implementers fix every answer and callers only read them.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport
{
    public interface IObjectTypeSupportShared
    {
        SharedObjectTypeEnum.ObjectType ObjectType { get; }
        /// <summary>
        /// Typed as this same interface, so callers should not assume the returned instance either
        /// equals or differs from the current one.
        /// </summary>
        IObjectTypeSupportShared SharedObjectTypeSupport { get; }
        IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups { get; }
        string TypeString { get; }
        string TableName { get; }
        string MenuString { get; }
        string ShortString { get; }
        /// <summary>
        /// This flag and several others are nullable, so consumers must treat null as a third state
        /// instead of reading it as false.
        /// </summary>
        bool? IsFromDatabase { get; }
        string KeyFieldName { get; }
        bool? IsTermLinkable { get; }
        bool? IsDomainLinkable { get; }
        bool? IsRegularObject { get; }
        bool? IsVisibleInTree { get; }
        string StringForFollowing { get; }
        string SingleString { get; }
        bool IsFolder { get; }
        bool IsContainer { get; }
        bool IsLinkableContainer { get; }
        List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses { get; }
        bool HasDefinition { get; }
        bool HasName { get; }
        bool HasTitle { get; }
        bool HasDescriptionSearch { get; }
        bool HasTriggers { get; }
        bool HasRelations { get; }
        bool HasUniqueKeys { get; }
        bool HasDependencies { get; }
        bool HasSchema { get; }
        bool HasLocation { get; }
        bool HasModules { get; }
        bool HasLinkedTerms { get; }
        bool HasDataLineage { get; }
        bool CanBeAddedToIgnored { get; }
        bool CanBeAddedToERD { get; }
        bool CanBeNotified { get; }
        /// <summary>
        /// A null value means no order number is given, so any sort on it needs a rule for null.
        /// </summary>
        int? TreeOrderNumber { get; }
        bool IsCoreObject { get; }
        bool HasLinkedSource { get; }
        string WebCatalogFolder { get; }
        bool HasWorkflow { get; }
        bool IsParsable { get; }
    }
}
