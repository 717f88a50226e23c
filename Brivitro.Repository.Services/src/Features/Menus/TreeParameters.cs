/*
 * Paging and filter parameters extended with tree state: explicitly expanded node ids, an
 * expand-all switch and an edit-permission filter flag.
 */
using Brivitro.Repository.Services.Parameters;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Menus;

public class TreeParameters<TFilterKey> : OffsetLimitFilterParameters<TFilterKey>
{
    public IEnumerable<string> ExpandedNodesIds { get; set; }

    public bool ExpandAllNodes { get; set; }

    public bool FilterByEditPermission { get; set; }
}
