/*
 * Value-type records carrying the strings that describe a node's image; NodeData stores them as
 * CustomInfo, and record equality compares them by value.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.OtherObjects
{
    public record struct ObjectImageInfo(string ObjectType, string ObjectSubtype, string ObjectSource, string ObjectStatus)
    {
        public string ObjectType { get; set; } = ObjectType;
        public string ObjectSubtype { get; set; } = ObjectSubtype;
        public string ObjectSource { get; set; } = ObjectSource;
        public string ObjectStatus { get; set; } = ObjectStatus;

        /// <summary>
        /// Any type string that StringToType maps to null falls back to UnresolvedEntity, so this
        /// never returns null.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType) ?? SharedObjectTypeEnum.ObjectType.UnresolvedEntity;
    }
    public record struct LinkedSourceImageInfo(string SourceDatabaseType, string Source)
    {
        public string SourceDatabaseType { get; set; } = SourceDatabaseType;
        public string Source { get; set; } = Source;
    }
}
