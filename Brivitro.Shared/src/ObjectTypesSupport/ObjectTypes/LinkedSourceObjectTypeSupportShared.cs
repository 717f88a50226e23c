/*
 * Describes linked sources, stored in the linked_sources table and keyed by linked_source_id. They
 * are flagged as not a regular object but can be linked to domains, and they sit at tree order
 * 190. The class implements neither the following interface nor the feedback interface.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class LinkedSourceObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
{
    private const string LINKED_SOURCE_TABLE_KEY_FIELD = "linked_source_id";

    #region Constants

    /// <summary>
    /// Public, unlike the private key-field constant, so other code can use these names without an
    /// instance.
    /// </summary>
    public const string LINKED_SOURCE_TYPE_TABLE_NAME = "linked_sources";
    public const string LINKED_SOURCE_TYPE_STRING = "LINKED_SOURCE";
    public const string LINKED_SOURCE_MENU_STRING = "Linked Sources";

    protected const int ORDER = 190;

    #endregion

    public override string TableName => LINKED_SOURCE_TYPE_TABLE_NAME;
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.LinkedSource;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => LINKED_SOURCE_TYPE_STRING;
    public override string MenuString => LINKED_SOURCE_MENU_STRING;
    public override string KeyFieldName => LINKED_SOURCE_TABLE_KEY_FIELD;
    public override int? TreeOrderNumber => ORDER;
    public override bool? IsRegularObject => false;
    public override bool? IsDomainLinkable => true;

    /// <summary>
    /// Each read builds a new list from the collection expression, so a caller that edits the
    /// result changes nothing for later reads.
    /// </summary>
    public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses =>
    [
        SharedDatabaseClassEnum.DatabaseClass.Database,
        SharedDatabaseClassEnum.DatabaseClass.Reporting
    ];
}
