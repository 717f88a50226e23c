using Microsoft.Extensions.Primitives;

namespace Brivitro.MemoryCache.Base.Interfaces;

/// <summary>
/// A change token per cache group: every entry stored with a group's token goes when the group is cancelled.
/// </summary>
public interface ICacheCancellationTokenManager
{
    IChangeToken GetToken(string group);

    /// <summary>
    /// Evicts the group's entries; later entries get a fresh token.
    /// </summary>
    void Cancel(string group);
}
