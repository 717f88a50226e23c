/*
 * Maps a dependency's Class to a sort position. A registered IDependencySupport with an equal
 * TypeString supplies the position, and the local table is checked after that. An empty or unknown
 * class sorts last at 999.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Repository.Services.Features.Dependencies.DTO;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Dependencies.Tools;

public class DependencySortingHelper
{
    private readonly Dictionary<string, int> values;
    private readonly int lastSort = 999;

    public DependencySortingHelper()
    {
        values = new Dictionary<string, int>()
        {
            { "UNRESOLVED", 6 },
            { "RELATION", 100 }
        };
    }

    public int GetSortValue(DependencyObjectDTO dependency)
    {
        if (string.IsNullOrEmpty(dependency.Class))
        {
            return lastSort;
        }

        // The match is exact and case-sensitive, and a support would take precedence over
        // RELATION's 100.
        var support = ObjectTypeHandler.GetAll<IDependencySupport>().FirstOrDefault(x => x.TypeString.Equals(dependency.Class));
        if (support != null)
        {
            return support.DependencySortPosition;
        }

        if (!values.TryGetValue(dependency.Class, out var v))
        {
            return lastSort;
        }

        return v;
    }
}
