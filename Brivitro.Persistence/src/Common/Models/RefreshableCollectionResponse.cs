/*
 * Wraps a collection response with a UTC timestamp taken when the object is constructed.
 */
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Persistence.Common.Models;

public class RefreshableCollectionResponse<T> : CollectionResponse<T> where T : class
{
    public DateTime RefreshAt { get; } = DateTime.UtcNow;
    
    public RefreshableCollectionResponse(IEnumerable<T> items) : base(items)
    {
    }

    /// <summary>
    /// Builds a new empty instance on each access, so its RefreshAt is the time of that access.
    /// </summary>
    public static RefreshableCollectionResponse<T> Empty => new RefreshableCollectionResponse<T>(Array.Empty<T>());
}
