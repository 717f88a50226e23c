using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Brivitro.MaterializedCacheRecalculator.Common;

/// <summary>
/// Replaces the rows of a cache table. The rows are written with parameterized INSERTs whose table and
/// column names come from the EF model, so rows of one user for many objects never meet EF's
/// identity tracking (the cache tables have no key); the delete and the inserts run in one transaction.
/// </summary>
internal static class CacheTableWriter
{
    public static async Task ReplaceAsync<T>(DbContext context, IReadOnlyCollection<T> rows) where T : class
    {
        IEntityType entityType = context.Model.FindEntityType(typeof(T))
            ?? throw new InvalidOperationException($"{typeof(T).Name} is not in the repository model.");
        var table = StoreObjectIdentifier.Table(entityType.GetTableName(), entityType.GetSchema());
        var properties = entityType.GetProperties()
            .Where(p => p.PropertyInfo != null && p.GetColumnName(table) != null)
            .ToList();
        string tableName = entityType.GetSchema() is { } schema
            ? $"{schema}.{entityType.GetTableName()}"
            : entityType.GetTableName();
        string columns = string.Join(", ", properties.Select(p => p.GetColumnName(table)));
        string values = string.Join(", ", properties.Select((_, i) => "{" + i + "}"));
        string insert = $"INSERT INTO {tableName} ({columns}) VALUES ({values})";

        bool ownTransaction = context.Database.CurrentTransaction == null;
        await using var transaction = ownTransaction ? await context.Database.BeginTransactionAsync() : null;

        await context.Database.ExecuteSqlRawAsync($"DELETE FROM {tableName}");

        foreach (T row in rows)
        {
            object[] parameters = properties.Select(p => p.PropertyInfo.GetValue(row)).ToArray();
            await context.Database.ExecuteSqlRawAsync(insert, parameters);
        }

        if (transaction != null)
        {
            await transaction.CommitAsync();
        }
    }
}
