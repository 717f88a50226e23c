/*
 * Holds one month's label with its counts of active desktop and portal users.
 */
namespace Brivitro.Repository.Services.Features.Dashboards
{
    public class ActiveUsersDTO
    {
        public string MonthLabel { get; init; }
        public int ActiveDesktopUsers { get; init; }
        public int ActivePortalUsers { get; init; }
    }
}
