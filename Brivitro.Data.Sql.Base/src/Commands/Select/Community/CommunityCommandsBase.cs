/*
 * Checks whether a following row exists for one object type and id under the user_id taken from
 * LastLicenseId. The method hands its own MethodInfo and the optional transaction to GetCommand,
 * binds three named parameters, and lets ExecuteForIfExistsManaged turn the result into a bool.
 */
using System.Data.Common;
using System.Reflection;
using Brivitro.Data.Base.Interfaces.Select.Community;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Community;

namespace Brivitro.Data.Sql.Base.Commands.Select.Community
{
    public class CommunityCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ICommunityCommands where ConnectionType : DbConnection, new()
    {
        public CommunityCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Select.Community")
        {
        }

        /// <summary>
        /// object_type and object_id together identify the followed object.
        /// </summary>
        public bool CheckIsFollowingRowExists(FollowingObjectDataObject followingObjectDataObject, DbTransaction transaction = null)
            => GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("user_id", followingObjectDataObject.LastLicenseId)
                .AddParameter("object_type", followingObjectDataObject.ObjectType)
                .AddParameter("object_id", followingObjectDataObject.ObjectId)
                .ExecuteForIfExistsManaged();
    }
}
