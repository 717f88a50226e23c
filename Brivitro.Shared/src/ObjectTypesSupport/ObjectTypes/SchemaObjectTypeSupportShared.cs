/*
 * Gives the schema object type only an enum member and the menu label "Schemas". TypeString
 * returns null, so any code that reads that string for schemas must handle null.
 */
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class SchemaObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
{
    private const string SCHEMA_MENU_STRING = "Schemas";

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.Schema;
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
            return SCHEMA_MENU_STRING;
        }
    }
}
