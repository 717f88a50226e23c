/*
 * Defines the dashboard role actions and converts each one to a single-letter code.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public class DashboardRoleActionEnum
{
    public enum DashboardRoleAction
    {
        Unknown,
        Admin,
        Viewer,
        Editor
    }
    
    /// <summary>
    /// Admin, Viewer and Editor map to "A", "V" and "E". Unknown, and any other value, gives null,
    /// so callers must handle a null result.
    /// </summary>
    public static string TypeToString(DashboardRoleAction dashboardRoleAction) => dashboardRoleAction switch
    {
        DashboardRoleAction.Admin => "A",
        DashboardRoleAction.Viewer => "V",
        DashboardRoleAction.Editor => "E",
        _ => null
    };

}
