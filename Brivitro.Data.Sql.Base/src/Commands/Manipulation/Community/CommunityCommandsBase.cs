/*
 * Records that a user follows an object by binding the following data and the current login's user
 * name as command parameters, then executing the command without reading results. The command
 * comes from the base class, given the running method's reflection info and an optional
 * transaction.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Community;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Community;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Community
{
    public class CommunityCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ICommunityCommands
        where ConnectionType : DbConnection, new()
    {
        public CommunityCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Community")
        { }

        public void InsertFollowingDataToFollowingTable(FollowingObjectDataObject followingObjectDataObject, DbTransaction transaction = null)
        {
            // Renaming this method changes the MethodBase passed to GetCommand. LastLicenseId is
            // bound as user_id, and one user name fills both created_by and modified_by.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("user_id", followingObjectDataObject.LastLicenseId)
                .AddParameter("object_type", followingObjectDataObject.ObjectType)
                .AddParameter("object_id", followingObjectDataObject.ObjectId)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }
    }
}
