/*
 * Sets fixed values for the repository object type: its enum member, an upper-case type string, a
 * lower-case single-item name and the catalog folder "home". Every other setting comes from
 * BaseObjectTypeSupportShared.
 */
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class RepositoryObjectTypeSupportBase : BaseObjectTypeSupportShared, IObjectTypeSupportShared
{
    private const string REPOSITORY_TYPE_STRING = "REPOSITORY";

    public override string SingleString
    {
        get { return "repository"; }
    }

    public override ObjectType ObjectType => ObjectType.Repository;

    public override IObjectTypeSupportShared SharedObjectTypeSupport
    {
        get { return this; }
    }

    public override string TypeString
    {
        get
        {
            return REPOSITORY_TYPE_STRING;
        }
    }

    public override string WebCatalogFolder => "home";
}
