/*
 * Gives each key one shared single-slot semaphore, created on first request and kept, so one
 * factory runs per key.
 */
using System.Collections.Concurrent;
using Brivitro.MemoryCache.Base.Interfaces;

namespace Brivitro.MemoryCache.Base;

public sealed class CacheSemaphoreManager : ICacheSemaphoreManager
{
    private readonly ConcurrentDictionary<string, SemaphoreSlim> semaphores = new();

    public SemaphoreSlim GetSemaphore(string key) => semaphores.GetOrAdd(key, _ => new SemaphoreSlim(1, 1));
}
