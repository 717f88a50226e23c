using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Model.Data.Community;

/// <summary>
/// Represents following object data that contains information about a user's follower collaboration object.
/// </summary>
public class FollowingObjectDataObject : IInitializable
{
    /// <summary>
    /// Gets or sets the last license identifier associated with the following relationship.
    /// </summary>
    public int LastLicenseId { get; set; }
    
    /// <summary>
    /// Gets or sets the type of the object being followed, as a string representation.
    /// </summary>
    public string ObjectType { get; set; }
    
    /// <summary>
    /// Gets or sets the identifier of the specific object instance being followed.
    /// </summary>
    public int? ObjectId { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="FollowingObjectDataObject"/> class.
    /// </summary>
    public FollowingObjectDataObject () { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FollowingObjectDataObject"/> class with specified parameters.
    /// </summary>
    /// <param name="lastLicenseId">The last license identifier for the following relationship.</param>
    /// <param name="objectType">The type of object being followed.</param>
    /// <param name="objectId">The identifier of the specific object instance.</param>
    public FollowingObjectDataObject (int lastLicenseId, string objectType, int? objectId) 
    {
        // The value passed as lastLicenseId is stored unchanged.
        LastLicenseId = lastLicenseId;
        ObjectType = objectType;
        ObjectId = objectId;
    }

    /// <summary>
    /// Creates a following object data object for notification purposes based on object type and database class.
    /// </summary>
    /// <param name="currentUserId">The current user's identifier.</param>
    /// <param name="objectType">The type of object to create the notification for.</param>
    /// <param name="objectId">The identifier of the specific object instance.</param>
    /// <param name="databaseClass">The database class for database-type objects (optional).</param>
    /// <returns>A new instance of <see cref="FollowingObjectDataObject"/>, or null if objectType or objectId is null.</returns>
    public static FollowingObjectDataObject CreateObjectForNotification(int currentUserId, SharedObjectTypeEnum.ObjectType? objectType, int? objectId,
        SharedDatabaseClassEnum.DatabaseClass? databaseClass = default(SharedDatabaseClassEnum.DatabaseClass))
    {
        // A missing type or id returns null instead of a record, so callers must check for null.
        if (!objectType.HasValue || !objectId.HasValue)
        {
            return null;
        }

        string i;
        // Database objects are keyed by their database class string rather than the object type.
        // If databaseClass is omitted, it is the enum's zero value, not null.
        if (objectType.HasValue && objectType.Value == SharedObjectTypeEnum.ObjectType.Database)
        {
            i = SharedDatabaseClassEnum.TypeToString(databaseClass);
        }
        else
        {
            i = SharedObjectTypeEnum.TypeToStringForFollowing(objectType);
        }

        // currentUserId is stored as LastLicenseId.
        return new FollowingObjectDataObject(currentUserId, i, objectId);
    }

    /// <summary>
    /// Initializes the object properties from a database data reader.
    /// </summary>
    /// <param name="data">The database data reader containing the object data.</param>
    public void Initialize(DbDataReader data)
    {
    }
}
