/*
 * Holds a dashboard together with its tabs and its audit metadata. A lighter type alongside it
 * carries only a dashboard's id and Guid.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Persistence.Features.Dashboards.Models;

public class DashboardWithTabsEntity : IMetadata
{
    public int DashboardId { get; init; }
    public string Title { get; init; }
    public Guid Guid { get; init; }
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }
    /// <summary>
    /// Defaults to an empty array, so an object created without tabs enumerates as empty rather
    /// than null.
    /// </summary>
    public IEnumerable<DashboardTabEntity> Tabs { get; init; } = Array.Empty<DashboardTabEntity>();
}

public class DashboardBaseEntity
{
    public int DashboardId { get; init; }
    public Guid Guid { get; init; }
}
