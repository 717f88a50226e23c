/*
 * Converts between UserType values and their strings "DBMS" and "USER", in both directions.
 */
namespace ValbeRio.Enums
{
    public class UserTypeEnum
    {
        public enum UserType { NotSet, DBMS, USER }

        public static UserType? ObjectToType(object typeObject)
        {
            // A null or non-string object yields null here and falls to the default branch, so
            // ObjectToType returns null rather than NotSet.
            string typeString = (typeObject as string);
            switch (typeString)
            {
                case "DBMS":
                    return UserType.DBMS;
                case "USER":
                    return UserType.USER;
                default:
                    return null;
            }
        }

        public static string TypeToString(UserType type)
        {
            switch (type)
            {
                case UserType.DBMS:
                    return "DBMS";
                case UserType.USER:
                    return "USER";
                // NotSet has no string form, so it maps to null.
                default:
                    return null;
            }
        }
    }

}
