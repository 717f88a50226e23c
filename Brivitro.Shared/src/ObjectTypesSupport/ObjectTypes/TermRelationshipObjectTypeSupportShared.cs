/*
 * Gives the term relationship object type only its enum member and the menu label "Term
 * relationships". TypeString returns null, so code that reads it for this type must handle null,
 * and every other setting comes from BaseObjectTypeSupportShared.
 */
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class TermRelationshipObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared
{
    private const string TERM_RELATIONSHIP_MENU_STRING = "Term relationships";

    public override ObjectType ObjectType
    {
        get { return ObjectType.TermRelationship; }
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
            return TERM_RELATIONSHIP_MENU_STRING;
        }
    }
}
