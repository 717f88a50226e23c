/*
 * Describes parameters, stored in the parameters table and grouped as program input. They have a
 * name, can be linked to terms, can be notified, and use PARAM as their following string. The
 * class does not implement the following interface itself, so only StringForFollowing carries that
 * value.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class ParameterObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
{
    #region Constants

    private const string PARAMETER_TYPE_STRING = "PARAMETER";
    private const string PARAMETER_MENU_STRING = "Parameters";
    private const string PARAMETER_FOLLOWING_STRING = "PARAM";

    private const string PARAMETER_TYPE_TABLE_NAME = "parameters";

    #endregion

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Parameter;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    /// <summary>
    /// A fresh one-item list is built on each read, so mutating it leaves the type's grouping
    /// unchanged.
    /// </summary>
    public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups => [SharedObjectTypeGroupEnum.ObjectTypeGroup.ProgramInput];
    public override string TableName => PARAMETER_TYPE_TABLE_NAME;
    public override string TypeString => PARAMETER_TYPE_STRING;
    public override string MenuString => PARAMETER_MENU_STRING;
    public override string StringForFollowing => PARAMETER_FOLLOWING_STRING;
    public override bool HasName => true;
    public override bool CanBeNotified => true;

    /// <summary>
    /// The table name doubles as the catalog folder.
    /// </summary>
    public override string WebCatalogFolder => PARAMETER_TYPE_TABLE_NAME;
    public override bool? IsTermLinkable => true;
}
