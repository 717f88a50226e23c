/*
 * Gives the script object type its enum member and the menu label "Scripts". TypeString returns
 * null, so any caller that reads that string for scripts has to cope with null.
 */
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class ScriptObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
{
    private const string SCRIPT_MENU_STRING = "Scripts";

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.Script;
        }
    }

    public override IObjectTypeSupportShared SharedObjectTypeSupport
    {
        get { return this; }
    }

    public override string TypeString
    {
        get
        {
            return null;
        }
    }

    public override string MenuString
    {
        get
        {
            return SCRIPT_MENU_STRING;
        }
    }
}
