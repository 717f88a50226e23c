/*
 * Declares one write operation that takes a following object and an optional DbTransaction
 * defaulting to null.
 */
using Brivitro.Model.Data.Community;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Community
{
	public interface ICommunityCommands
    {
        void InsertFollowingDataToFollowingTable(FollowingObjectDataObject followingObject, DbTransaction transaction = null);
    }
}
