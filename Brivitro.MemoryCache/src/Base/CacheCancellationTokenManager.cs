/*
 * Hands out change tokens per group name. Cancelling a group expires every cache entry carrying
 * one of its tokens, and the next GetToken for it starts a fresh source.
 */
using System.Collections.Concurrent;
using Brivitro.MemoryCache.Base.Interfaces;
using Microsoft.Extensions.Primitives;

namespace Brivitro.MemoryCache.Base;

public sealed class CacheCancellationTokenManager : ICacheCancellationTokenManager
{
    private readonly ConcurrentDictionary<string, CancellationTokenSource> sources = new();

    public IChangeToken GetToken(string group)
        => new CancellationChangeToken(sources.GetOrAdd(group, _ => new CancellationTokenSource()).Token);

    public void Cancel(string group)
    {
        if (sources.TryRemove(group, out var source))
        {
            source.Cancel();
            source.Dispose();
        }
    }
}
