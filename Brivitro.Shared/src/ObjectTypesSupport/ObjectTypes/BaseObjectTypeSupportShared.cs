/*
 * Supplies the defaults for every object-type support class. Subclasses must provide ObjectType,
 * SharedObjectTypeSupport and TypeString. Every other member returns false, null or an empty group
 * list unless a subclass overrides it. Subclasses such as the area, API and app-list types
 * override only the members that differ, so a flag added here is off for every type until one
 * turns it on.
 */
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public abstract class BaseObjectTypeSupportShared : IObjectTypeSupportShared
{
    public abstract SharedObjectTypeEnum.ObjectType ObjectType { get; }
    public abstract IObjectTypeSupportShared SharedObjectTypeSupport { get; }

    /// <summary>
    /// Array.Empty returns one shared zero-length array. Seen through IList it is fixed-size, so
    /// calling Add on the result throws NotSupportedException; types with groups, such as Area,
    /// return their own List instead.
    /// </summary>
    public virtual IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups =>
        Array.Empty<SharedObjectTypeGroupEnum.ObjectTypeGroup>();

    public abstract string TypeString { get; }
    public virtual string TableName => null;
    public virtual string ShortString => null;
    /// <summary>
    /// These nullable flags default to false rather than null, so a null result can only come from
    /// a subclass override.
    /// </summary>
    public virtual bool? IsFromDatabase => false;
    public virtual bool? IsTermLinkable => false;
    public virtual bool? IsDomainLinkable => false;
    public virtual bool? IsRegularObject => false;
    public virtual bool? IsVisibleInTree => false;
    public virtual string StringForFollowing => null;
    public virtual string SingleString => null;
    public virtual string MenuString => null;
    public virtual string KeyFieldName => null;
    public virtual bool IsFolder => false;
    public virtual bool IsContainer => false;
    public virtual bool IsLinkableContainer => false;
    public virtual List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses => null;
    public virtual bool HasDefinition => false;
    public virtual bool HasTitle => false;
    public virtual bool HasName => false;
    public virtual bool HasDescriptionSearch => false;
    public virtual bool HasTriggers => false;
    public virtual bool HasRelations => false;
    public virtual bool HasUniqueKeys => false;
    public virtual bool HasDependencies => false;
    public virtual bool HasSchema => false;
    public virtual bool HasLocation => false;
    public virtual bool HasModules => false;
    public virtual bool HasLinkedTerms => false;
    public virtual bool CanBeAddedToIgnored => false;
    public virtual bool CanBeAddedToERD => false;
    public virtual bool CanBeNotified => false;
    /// <summary>
    /// A getter-only auto-property with no initializer, so it returns null unless a subclass
    /// overrides it. API returns 55 and AppList returns 250.
    /// </summary>
    public virtual int? TreeOrderNumber { get; }
    public virtual bool IsCoreObject => false;
    public virtual string WebCatalogFolder => null;
    public virtual bool HasLinkedSource => false;
    public virtual bool HasWorkflow => false;
    public virtual bool HasDataLineage => false;
    public virtual bool IsParsable => false;
}
