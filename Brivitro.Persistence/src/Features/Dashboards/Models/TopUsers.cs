/*
 * Holds one user's desktop, web and total session counts. Each count is given both overall and as
 * unique sessions.
 */
namespace Brivitro.Persistence.Features.Dashboards.Models;

public class TopUsers
{
    public string UserLogin { get; init; }
    public int DesktopSessions { get; init; }
    public int WebSessions { get; init; }
    public int TotalSessions { get; init; }
    public int UniqueWebSessions { get; init; }
    public int UniqueDesktopSessions { get; init; }
    public int UniqueTotalSessions { get; init; }
}
