using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.ActivityLogs;

public interface IActivityLogsRepository
{
    /// <summary>
    /// Adds one portal activity record.
    /// </summary>
    Task InsertAsync(PortalActivityLogs activityLog);
}
