/*
 * Holds a dashboard's ids, its title, its default tab and its creation and modification metadata.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Persistence.Features.Dashboards.Models;

public class DashboardEntity : IMetadata
{
    public int DashboardId { get; init; }
    public Guid Guid { get; init; }
    public string Title { get; init; }
    public int? DefaultTabId { get; init; }
    /// <summary>
    /// This value is derived: it is true only when DefaultTabId has a value, so a dashboard with no
    /// default tab counts as not configured.
    /// </summary>
    public bool IsConfigured => DefaultTabId.HasValue;
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }
}
