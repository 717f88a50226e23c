/*
 * Declares one read that checks whether a following row exists for a given
 * FollowingObjectDataObject.
 */
using System.Data.Common;
using Brivitro.Model.Data.Community;

namespace Brivitro.Data.Base.Interfaces.Select.Community
{
    public interface ICommunityCommands
    {
        bool CheckIsFollowingRowExists(FollowingObjectDataObject followingObjectDataObject, DbTransaction transaction = null);
    }
}
