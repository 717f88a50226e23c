/*
 * Converts the two permission holder kinds, User and Group, to and from their upper-case string
 * codes; both directions throw NotSupportedException on anything outside that pair.
 */
namespace Brivitro.Persistence.Common.Enums;

public static class PermissionUserTypeEnum
{ 
    public enum PermissionUserType
    {
        User,
        Group,
    }
    
    private const string user = "USER";
    private const string group = "GROUP";
    
    public static string TypeToString(PermissionUserType type)
    {
        return type switch
        {
            PermissionUserType.User => user,
            PermissionUserType.Group => group,
            _ => throw new NotSupportedException() 
        };
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "user" or null falls to the discard arm and throws.
    /// </summary>
    public static PermissionUserType StringToType(string type)
    {
        return type switch
        {
            user => PermissionUserType.User,
            group => PermissionUserType.Group,
            _ => throw new NotSupportedException(),
        };
    }
}
