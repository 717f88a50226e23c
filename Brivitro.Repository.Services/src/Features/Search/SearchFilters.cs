/*
 * Narrows a list of data sources to the IDs that pass every database, host, platform and
 * data-source-type filter set on the instance, and decides whether the filters are simple enough
 * for a keyword search. Each non-empty filter in ExtractDatabaseIds produces its own ID list, and
 * GetIntersectsIdsOnly folds it into the running result. IsKeywordSupported only inspects the
 * filter properties and does not change them.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Repository.Services.Features.Search.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Search;

public class SearchFilters
{
    public string Input { get; set; }
    public string[] AssetTypes { get; set; }
    public string[] ObjectSubtypes { get; set; }
    public DataSourceType[] DataSourceTypes { get; set; }
    public string[] SearchIn { get; set; }
    public string[] Databases { get; set; }
    public string[] Platforms { get; set; }
    public string[] Hosts { get; set; }
    /// <summary>
    /// The three custom-field dictionaries start empty, but a caller can set them to null through
    /// the setters; the checks in IsKeywordSupported accept both cases.
    /// </summary>
    public Dictionary<string, string[]> CustomFields { get; set; } = new Dictionary<string, string[]>();
    public Dictionary<string, string> IntegerCustomFields { get; set; } = new Dictionary<string, string>();
    public Dictionary<string, string> DateCustomFields { get; set; } = new Dictionary<string, string>();

    public SearchFilters()
    {
    }

    /// <summary>
    /// Search in name only, so an instance built this way passes the SearchIn check in
    /// IsKeywordSupported.
    /// </summary>
    public SearchFilters(string filter)
    {
        Input = filter;
        SearchIn = new[]
        {
            "name",
        };
    }

    /// <summary>
    /// Returns an empty array for null input, and also when no filter is set, since the running
    /// list then never gets seeded.
    /// </summary>
    public int[] ExtractDatabaseIds(IList<SimpleDataSourceDTO> databases)
    {
        if (databases == null)
        {
            return Array.Empty<int>();
        }

        IList<int> databasesIds = new List<int>();

        if (this.Databases is { Length: > 0 })
        {
            // Databases holds IDs as strings, so each Id is compared through ToString, and "7"
            // matches Id 7.
            var databaseIdsFilter = databases
               .Where(database => this.Databases.Contains(database.Id.ToString()))
               .Select(database => database.Id)
               .ToList();

            databasesIds = GetIntersectsIdsOnly(databasesIds, databaseIdsFilter);
        }

        if (this.Hosts is { Length: > 0 })
        {
            // Only the source's host is lowercased, so Hosts entries match only if they are
            // already lowercase. Example: Databases ["1","2"] gives [1,2], Hosts matching 2 and 3
            // give [3,2], and the intersection leaves [2].
            var hostIdsFilter = databases
   .Where(database => database.Host != null && Hosts.Contains(database.Host.ToLower()))
   .Select(database => database.Id)
   .ToList();

            databasesIds = GetIntersectsIdsOnly(databasesIds, hostIdsFilter);
        }

        if (this.Platforms is { Length: > 0 })
        {
            var platformIdsFilter = databases
   .Where(database => this.Platforms.Contains(database.Type.ToLower()))
   .Select(database => database.Id)
   .ToList();

            databasesIds = GetIntersectsIdsOnly(databasesIds, platformIdsFilter);
        }

        if (this.DataSourceTypes is { Length: > 0 })
        {
            // Enum names are uppercased and compared exactly to Class, so Class must be stored in
            // uppercase to match.
            var dataSourceTypesFilter = databases
   .Where(database => DataSourceTypes.Select(dataSourceType => dataSourceType.ToString().ToUpper()).Contains(database.Class))
   .Select(database => database.Id)
   .ToList();

            databasesIds = GetIntersectsIdsOnly(databasesIds, dataSourceTypesFilter);
        }

        return databasesIds.ToArray();
    }
    /// <summary>
    /// Returns true only when no asset type, subtype or custom-field filter is set, Glossary is not
    /// among the data-source types, and SearchIn includes "name". Input is not checked.
    /// </summary>
    public bool IsKeywordSupported()
    {
        if (this.AssetTypes is { Length: > 0 })
        {
            return false;
        }

        if (this.ObjectSubtypes is { Length: > 0 })
        {
            return false;
        }

        if (this.CustomFields is { Count: > 0 })
        {
            return false;
        }

        if (this.IntegerCustomFields is not null
            && this.IntegerCustomFields?.Count > 0)
        {
            return false;
        }

        if (this.DateCustomFields is { Count: > 0 })
        {
            return false;
        }

        if (this.DataSourceTypes != null
            && this.DataSourceTypes.Contains(DataSourceType.Glossary))
        {
            return false;
        }

        if (this.SearchIn is null
            || !this.SearchIn.Contains("name"))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// When the running list is empty, the filter list replaces it as a whole instead of being
    /// intersected; otherwise LINQ Intersect keeps the common IDs in source order without
    /// duplicates.
    /// </summary>
    private static IList<int> GetIntersectsIdsOnly(
        IList<int> sourceIds,
        IList<int> filterIds)
    {
        if (sourceIds.Any())
        {
            return sourceIds.Intersect(filterIds).ToList();
        }
        return filterIds;
    }
}
