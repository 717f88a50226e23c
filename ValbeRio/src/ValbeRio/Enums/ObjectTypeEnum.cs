// ValbeRio.Enums.ObjectTypeEnum, which the desktop client's files name, is the object-type enum that the
// shared library holds as Brivitro.Shared.Enums.SharedObjectTypeEnum (same nested ObjectType, TypeToString):
// joined here, for the whole ValbeRio assembly, instead of a second copy.
global using ObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;
