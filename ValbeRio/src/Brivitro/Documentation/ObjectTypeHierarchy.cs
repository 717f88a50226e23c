/*
 * Pairs an object category with a subtype from the same enum, so one value set describes both root
 * categories and the items beneath them.
 */
using ObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Documentation
{
    public class ObjectTypeHierarchy
    {
        public ObjectTypeEnum.ObjectType ObjectType { get; set; }
        public ObjectTypeEnum.ObjectType ObjectSubtype { get; set; }
        public ObjectTypeHierarchy(ObjectTypeEnum.ObjectType objectType, ObjectTypeEnum.ObjectType objectSubtype)
        {
            ObjectType = objectType;
            ObjectSubtype = objectSubtype;
        }

        public bool IsType(ObjectTypeEnum.ObjectType objectType)
        {
            // This is true only for a root entry whose type and subtype both equal the argument.
            // For example, Table/Key fails IsType(Table).
            return objectType == ObjectType
                && objectType == ObjectSubtype;
        }
    }
}
