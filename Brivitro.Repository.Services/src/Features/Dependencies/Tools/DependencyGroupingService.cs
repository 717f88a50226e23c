/*
 * Collapses dependency rows that share server, database, type, schema and name, preferring a row
 * from the given database and rows that have an ObjectId. A key with one row passes through
 * unchanged. The output follows the order in which each key first appears.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Dependencies.Tools;

public static class DependencyGroupingService
{
    public static IEnumerable<DependencyQueryModel> Group(int databaseId, IEnumerable<DependencyQueryModel> dependencies)
    {
        var result = new List<DependencyQueryModel>();

        var grouped = dependencies.GroupBy(x => new { x.Server, x.Database, x.Type, x.Schema, x.Name });

        foreach (var group in grouped)
        {
            if (group != null && group.Count() == 1)
            {
                if (group.FirstOrDefault() is { } firstOrDefault)
                {
                    result.Add(firstOrDefault);
                }

                continue;
            }

            // Among duplicates, a row from databaseId that has an ObjectId wins alone. Otherwise
            // every row with an ObjectId is kept, so two such rows from other databases both
            // remain.
            var dependencyInDatabase = group?.FirstOrDefault(x => x.DatabaseId == databaseId);

            if (dependencyInDatabase is { ObjectId: not null })
            {
                result.Add(dependencyInDatabase);
            }
            else
            {
                if (group?.Any(x => x.ObjectId != null) == true)
                {
                    result.AddRange(group.Where(x => x.ObjectId != null));
                }
                else if (dependencyInDatabase == null)
                {
                    // When no row has an ObjectId and none comes from databaseId, the group's
                    // first row stands for it.
                    result.Add(group?.FirstOrDefault());
                }
                else
                {
                    result.Add(dependencyInDatabase);
                }
            }
        }

        return result;
    }
}
