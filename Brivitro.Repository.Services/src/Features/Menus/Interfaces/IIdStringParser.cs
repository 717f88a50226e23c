/*
 * Declares parsing expanded node id strings into a map from a string key to lists of integer ids.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

public interface IIdStringParser
{
    Dictionary<string, List<int>> Parse(IEnumerable<string> expandedNodeIds);
}
