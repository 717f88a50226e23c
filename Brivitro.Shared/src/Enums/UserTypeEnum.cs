/*
 * Converts user types between stored text codes and display names, with one strict parser and one
 * that falls back to DBMS.
 */
namespace Brivitro.Shared.Enums
{
    public class UserTypeEnum
    {
        public enum UserType
        {
            NotSet,
            DBMS,
            USER,
            IMPORT
        }

        /// <summary>
        /// Matches only a string that equals a code exactly, case-sensitively; null, other text or
        /// a non-string object yields null, and NotSet is never returned.
        /// </summary>
        public static UserType? ObjectToType(object typeObject)
        {
            return typeObject switch
            {
                "DBMS" => UserType.DBMS,
                "USER" => UserType.USER,
                "IMPORT" => UserType.IMPORT,
                _ => null
            };
        }

        /// <summary>
        /// Anything that is not exactly "USER" or "IMPORT", including null and "NotSet", becomes
        /// DBMS.
        /// </summary>
        public static UserType ObjectToTypeOrDbms(object typeObject)
        {
            return typeObject switch
            {
                "USER" => UserType.USER,
                "IMPORT" => UserType.IMPORT,
                _ => UserType.DBMS
            };
        }

        /// <summary>
        /// This is the inverse of ObjectToType: NotSet and null both give null.
        /// </summary>
        public static string TypeToString(UserType? type)
        {
            return type switch
            {
                UserType.DBMS => "DBMS",
                UserType.USER => "USER",
                UserType.IMPORT => "IMPORT",
                _ => null
            };
        }

        public static string TypeToDisplayName(UserType? type)
        {
            return type switch
            {
                UserType.DBMS => "DBMS",
                UserType.USER => "User",
                UserType.IMPORT => "Import",
                _ => "Undefined"
            };
        }

    }
}
