/*
 * Lists notification text names and converts them to and from strings using the enum member names
 * themselves as the codes.
 */
namespace Brivitro.Shared.Enums
{
    public class NotificationEnum
    {
        public enum NotificationTextName
        {
            ADD_COM_ON_WATCH_OBJ,
            OPEN_COM_ON_WATCH_OBJ,
            CLOSE_COM_ON_WATCH_OBJ,
            ANS_COM_IN_WATCH_OBJ,
            PING_IN_COM,
            ANS_YOUR_COM,
            ASSIGN_TO_CF,
            EDIT_WATCH_OBJ,
            IMPORT_WATCH_OBJ,
            EDIT_COM_ON_WATCH_OBJ,
            CHANGE_STATUS
        }

        /// <summary>
        /// Returns the member name, such as "PING_IN_COM"; a value with no named member gives null.
        /// </summary>
        public static string TypeToString(NotificationTextName notificationTextName)
        {
            return System.Enum.GetName(typeof(NotificationTextName), notificationTextName);
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive here and also accepts numeric text, so "99" succeeds
        /// with an undefined value.
        /// </summary>
        public static bool TryStringToType(string notificationTextName, out NotificationTextName result)
        {
            return System.Enum.TryParse(notificationTextName, out result);
        }
    }
}
