/*
 * Exercises the memory cache base classes through two small subclasses. One is a fixed-key cache
 * whose version comes from a settable field; the other is a per-parameter cache whose key is a
 * format string. Each test builds one storage, version manager and semaphore manager and hands
 * them to every cache instance it creates. Sharing them is what lets separate instances see each
 * other's values, notice a version change and wait on one lock per key.
 */
using Brivitro.MemoryCache.Base;
using Brivitro.MemoryCache.Base.Interfaces;
using Xunit;

namespace Brivitro.Helpers.Tests;

public class MemoryCacheTests
{
    private sealed class VersionedCache : BasicCache<string>
    {
        /// <summary>
        /// Returned by GetCurrentVersionAsync. Changing it between calls makes the stored entry
        /// count as out of date, so the next call recomputes.
        /// </summary>
        public object Version;

        public VersionedCache(ICacheStorage storage, ICacheVersionManager versions, ICacheSemaphoreManager semaphores)
            : base(storage, versions, semaphores) { }

        protected override string CacheKey => "TEST_VALUE";
        protected override TimeSpan Expiration => TimeSpan.FromMinutes(5);
        protected override Task<object> GetCurrentVersionAsync() => Task.FromResult(Version);
    }

    private sealed class PerIdCache : ParameterizedCache<string>
    {
        public PerIdCache(ICacheStorage storage, ICacheVersionManager versions, ICacheSemaphoreManager semaphores,
            ICacheCancellationTokenManager tokens) : base(storage, versions, semaphores, tokens) { }

        /// <summary>
        /// {0} takes the parameter, so parameter 2 is stored under Id_2_Test; the test reads that
        /// key straight from storage.
        /// </summary>
        protected override string CacheKey => "Id_{0}_Test";
        protected override TimeSpan Expiration => TimeSpan.FromMinutes(5);
    }

    [Fact]
    public async Task Returns_the_stored_value_and_recomputes_after_the_version_changes()
    {
        using var storage = new CacheStorage();
        // Caches are scoped: two instances share one storage and its managers.
        var versions = new CacheVersionManager();
        var semaphores = new CacheSemaphoreManager();
        var first = new VersionedCache(storage, versions, semaphores) { Version = new DateTime(2024, 1, 1) };
        var second = new VersionedCache(storage, versions, semaphores) { Version = new DateTime(2024, 1, 1) };
        var calls = 0;
        // Each run increments calls, so the returned text shows how many times a factory has run:
        // value 1 means one computation.
        Task<string> Compute() => Task.FromResult($"value {++calls}");

        Assert.Equal("value 1", await first.GetOrCreateAsync(Compute));
        // Same storage, same key and same version, so the second instance is expected to return
        // value 1 without running Compute.
        Assert.Equal("value 1", await second.GetOrCreateAsync(Compute));

        second.Version = new DateTime(2024, 2, 1);
        // The version now differs from the one stored with the entry, so Compute runs again and
        // calls becomes 2.
        Assert.Equal("value 2", await second.GetOrCreateAsync(Compute));

        // Remove drops the entry, so TryGetValue finds nothing and the synchronous GetOrCreate
        // computes value 3.
        second.Remove();
        Assert.False(second.TryGetValue(out _));
        Assert.Equal("value 3", second.GetOrCreate(() => $"value {++calls}"));
    }

    [Fact]
    public async Task Parameterized_cache_keeps_one_value_per_parameter_and_Clear_drops_them_all()
    {
        using var storage = new CacheStorage();
        var cache = new PerIdCache(storage, new CacheVersionManager(), new CacheSemaphoreManager(), new CacheCancellationTokenManager());

        Assert.Equal("one", await cache.GetOrCreateAsync(1, () => Task.FromResult("one")));
        Assert.Equal("two", await cache.GetOrCreateAsync(2, () => Task.FromResult("two")));
        // Parameter 1 already holds one, so the factory returning new is not used.
        Assert.Equal("one", await cache.GetOrCreateAsync(1, () => Task.FromResult("new")));
        Assert.True(storage.TryGetValue<string>("Id_2_Test", out _));

        cache.Remove(1);
        Assert.Equal("new", await cache.GetOrCreateAsync(1, () => Task.FromResult("new")));

        // Clear removes the entry of every parameter, which is shown by both storage keys being
        // gone.
        cache.Clear();
        Assert.False(storage.TryGetValue<string>("Id_1_Test", out _));
        Assert.False(storage.TryGetValue<string>("Id_2_Test", out _));
        Assert.Equal("again", await cache.GetOrCreateAsync(2, () => Task.FromResult("again")));
    }

    [Fact]
    public async Task A_value_is_computed_once_when_callers_ask_at_the_same_time()
    {
        using var storage = new CacheStorage();
        var versions = new CacheVersionManager();
        var semaphores = new CacheSemaphoreManager();
        var calls = 0;
        async Task<string> Slow()
        {
            Interlocked.Increment(ref calls);
            await Task.Delay(50);
            return "value";
        }

        // Five instances ask for the same key at once. The shared semaphore manager is expected to
        // let only one of them run Slow while the rest wait and read its result, so calls ends at
        // 1. The 50 ms delay keeps the first computation running while the others arrive.
        var results = await Task.WhenAll(Enumerable.Range(0, 5)
            .Select(_ => new VersionedCache(storage, versions, semaphores).GetOrCreateAsync(Slow)));

        Assert.All(results, r => Assert.Equal("value", r));
        Assert.Equal(1, calls);
    }
}
