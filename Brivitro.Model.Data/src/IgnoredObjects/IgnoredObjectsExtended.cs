/*
 * Describes one ignored object by database, schema, name, type and external id, with an icon;
 * ObjectTypeValue parses the ObjectType string through SharedObjectTypeEnum each time it is read.
 */
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.Model.Data.IgnoredObjects
{
    public class IgnoredObjectsExtended : IIgnoredObject
    {
        public int IgnoredObjectId { get; set; }
        public int DatabaseId { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string ObjectType { get; set; }
        public string ExternalId { get; set; }

        public SharedObjectTypeEnum.ObjectType? ObjectTypeValue => SharedObjectTypeEnum.StringToType(ObjectType);

        public Bitmap Icon { get; set; }
    }
}
