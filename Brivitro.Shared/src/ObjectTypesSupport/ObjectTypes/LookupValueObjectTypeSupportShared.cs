/*
 * Describes lookup values, stored in the lookups_values table and able to be notified. The class
 * implements neither following nor feedback support.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class LookupValueObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
{
    #region Constants

    private const string LOOKUP_VALUE_TYPE_STRING = "LOOKUP_VALUE";
    private const string LOOKUP_VALUE_MENU_STRING = "Lookup values";

    private const string LOOKUP_TYPE_TABLE_NAME = "lookups_values";

    #endregion

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.LookupValue;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => LOOKUP_VALUE_TYPE_STRING;
    public override string MenuString => LOOKUP_VALUE_MENU_STRING;
    public override string TableName => LOOKUP_TYPE_TABLE_NAME;
    public override bool CanBeNotified => true;
    /// <summary>
    /// The same value the lookup type gets from its table name.
    /// </summary>
    public override string WebCatalogFolder => "lookups";
}
