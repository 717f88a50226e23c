/*
 * Registers the unresolved entity object type by overriding only its object type, self reference,
 * type string and singular label; all other behaviour is inherited from
 * BaseObjectTypeSupportShared.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class UnresolvedEntityObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared {
    private const string UNRESOLVED_ENTITY_TYPE_STRING = "UNRESOLVED_ENTITY";
    private const string UNRESOLVED_ENTITY_SINGLE_STRING = "Unresolved Entity";

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.UnresolvedEntity;

    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => UNRESOLVED_ENTITY_TYPE_STRING;
    public override string SingleString => UNRESOLVED_ENTITY_SINGLE_STRING;
}
