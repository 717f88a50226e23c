/*
 * Translates search groups into the licensed functionality they require, and parses a group name
 * from text.
 */
using System.Collections.Generic;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Features.Search;

namespace Brivitro.Repository.Services.Features.Search.Enums;

public static class SearchEnumMapper
{
    private static readonly Dictionary<SearchGroupEnum.SearchGroup, FunctionalityEnum.Functionality> functionalityMapping =
        new()
        {
            {
                SearchGroupEnum.SearchGroup.DataSource,
                FunctionalityEnum.Functionality.DataSourceIntegrations
            }
        };

    public static FunctionalityEnum.Functionality Map(SearchGroupEnum.SearchGroup searchGroup)
    {
        // Groups missing from the table return the Functionality enum's default value, because
        // TryGetValue leaves the out value at default; only DataSource has an entry.
        functionalityMapping.TryGetValue(searchGroup, out var functionality);
        return functionality;
    }

    public static SearchGroupEnum.SearchGroup? ParseSearchGroup(string group) =>
        group != null ? SearchGroupEnum.StringToEnum(group) : null;
}
