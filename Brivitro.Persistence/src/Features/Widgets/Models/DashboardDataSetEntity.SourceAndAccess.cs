/*
 * Adds a dashboard dataset's title, guid, source text, caching and publishing flags, role action,
 * license and parameters to the partial class. Source alone stays settable after construction, and
 * Parameters starts as an empty list.
 */
using System;
using System.Collections.Generic;
using Brivitro.Persistence.Features.Dashboards.Models;

namespace Brivitro.Persistence.Features.Widgets.Models;

public partial class DashboardDataSetEntity
{
    public string Title { get; init; }
    public Guid Guid { get; init; }
    public string Source { get; set; }
    public bool Cacheable { get; init; }
    public bool Published { get; init; }
    public string RoleAction { get; init; }
    public int? LicenseId { get; init; }
    public IList<DatasetParameter> Parameters { get; init; } = new List<DatasetParameter>();
}
