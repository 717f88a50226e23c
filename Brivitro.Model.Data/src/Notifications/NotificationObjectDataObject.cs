/*
 * Builds the type-and-id reference a notification carries. The private constructor forces creation
 * through `Create`, which returns null when either input is null. Tables take their type string
 * from the database class instead of the object type. Other types use their notification name, and
 * a type with no such name makes `Create` return null.
 */
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Model.Data.Notifications
{
    public class NotificationObjectDataObject
    {
        public string ObjectType { get; set; }
        public int? ObjectId { get; set; }

        private NotificationObjectDataObject(string objectType, int? objectId)
        {
            this.ObjectType = objectType;
            this.ObjectId = objectId;
        }

        public static NotificationObjectDataObject Create(ObjectType? objectType, int? objectId,
            SharedDatabaseClassEnum.DatabaseClass? databaseClass = null)
        {
            if (objectType == null || objectId == null)
                return null;

            if (objectType == SharedObjectTypeEnum.ObjectType.Table)
                return new NotificationObjectDataObject(SharedDatabaseClassEnum.TypeToString(databaseClass), objectId);

            if (TryGetValidObjectTypeName(objectType, out var name))
                return new NotificationObjectDataObject(name, objectId);

            return null;
        }

        private static bool TryGetValidObjectTypeName(ObjectType? objectType, out string validString)
        {
            try
            {
                var result = SharedObjectTypeEnum.TypeToStringForNotifications(objectType);
                if (result != null)
                {
                    validString = result;
                    return true;
                }

                validString = null;
                return false;
            }
            catch
            {
                validString = null;
                return false;
            }
        }
    }
}
