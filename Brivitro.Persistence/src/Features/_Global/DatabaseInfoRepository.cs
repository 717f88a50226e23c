/*
 * Gives facts about the database server: its UTC offset, conversions between database-local time
 * and UTC, and the name of the connected database. The offset comes from a raw SQL query stored in
 * a memory cache, and both ConvertToUtc and GetDatabaseDateTimeNow reuse it.
 */
using Brivitro.Persistence.Features._Global.Cache;
using Brivitro.Persistence.Features._Global.Interfaces;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace Brivitro.Persistence.Features._Global;

internal sealed class DatabaseInfoRepository : IDatabaseInfoRepository
{
    private readonly CustomRepositoryContext _customRepositoryContext;
    private readonly IDatabaseUtcDateMemoryCache _databaseUtcDateMemoryCache;

    public DatabaseInfoRepository(CustomRepositoryContext customRepositoryContext,
        IDatabaseUtcDateMemoryCache databaseUtcDateMemoryCache)
    {
        _customRepositoryContext = customRepositoryContext;
        _databaseUtcDateMemoryCache = databaseUtcDateMemoryCache;
    }

    public TimeSpan GetDateTimeOffsetSpan()
    {
        // The factory fills the cache entry by turning DATEPART(TZOFFSET) minutes into a TimeSpan,
        // so 120 becomes 2 hours.
        return _databaseUtcDateMemoryCache.GetOrCreate(() =>
        {
            string query = $"SELECT DATEPART(TZOFFSET, SYSDATETIMEOFFSET()) AS result";
            var offset = _customRepositoryContext.IntResult.FromSqlRaw(query).First().Result;
            return TimeSpan.FromMinutes(offset);
        });
    }

    /// <summary>
    /// Processes a given DateTime and returns a DateTime converted to UTC.
    /// Since EF Core reading does not use SpecifyKind on DateTime properties, we need to do it manually.
    /// </summary>
    public DateTime ConvertToUtc(DateTime dateTime)
    {
        // Subtracts the server offset, so with +120 minutes a database-local 14:00 becomes 12:00,
        // which is then marked as Utc.
        var utcDateTime = dateTime.AddMinutes(-GetDateTimeOffsetSpan().TotalMinutes);
        return DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc);
    }

    public DateTime GetDatabaseDateTimeNow()
    {
        var offset = GetDateTimeOffsetSpan();
        // Does the reverse of ConvertToUtc: UtcNow plus the offset gives the server's local time.
        // It is marked Unspecified because it is neither UTC nor the local time of the machine.
        return DateTime.SpecifyKind(DateTime.UtcNow + offset, DateTimeKind.Unspecified);
    }

    public string GetDatabaseName()
    {
        return _customRepositoryContext.Database.GetDbConnection().Database;
    }
}
