/*
 * Declares three user access states, each serialized through its EnumMember value, with the nested
 * Status enum supplied as the type argument to BaseEnumConversions.
 */
using Brivitro.Repository.Services.Services;
using System.Runtime.Serialization;

namespace Brivitro.Api.Enums;

public class UserStatusEnum : BaseEnumConversions<UserStatusEnum.Status>
{
    public enum Status
    {
        [EnumMember(Value = "NoAccess")]
        NoAccess = 0,
        [EnumMember(Value = "NoPermissionAccess")]
        NoPermissionAccess = 1,
        [EnumMember(Value = "Forbidden")]
        Forbidden = 2
    }
}
