using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Notifications.Cache;

/// <summary>
/// The cache that NotificationTextMemoryCache fills (written from its callers).
/// </summary>
public interface INotificationTextMemoryCache : IBasicCache<Dictionary<NotificationEnum.NotificationTextName, int>>
{
}
