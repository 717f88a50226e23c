/*
 * Holds the counts of active desktop users and portal users for one labelled month.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public class ActiveUsers
{
    public string MonthLabel { get; init; }
    public int ActiveDesktopUsers { get; init; }
    public int ActivePortalUsers { get; init; }
}
