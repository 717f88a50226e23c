/*
 * Holds a dashboard tab: its title, its owning dashboard, its column count and position, its
 * widgets and its creation and modification metadata.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Persistence.Features.Dashboards.Models;

public class DashboardTabEntity : IMetadata
{
    public int DashboardTabId { get; init; }
    public string DashboardTabTitle { get; init; }
    public int DashboardId { get; init; }
    public int ColumnCount { get; init; }
    public int OrdinalPosition { get; init; }
    /// <summary>
    /// Starts as an empty list, so widgets can be added without a null check. The setter lets a
    /// caller replace the whole list.
    /// </summary>
    public IList<Widget> Widgets { get; set; } = new List<Widget>();
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }
}
