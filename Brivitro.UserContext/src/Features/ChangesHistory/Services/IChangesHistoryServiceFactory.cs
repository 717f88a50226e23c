/*
 * Contract for getting a change-history builder bound to one tracked Entity Framework entry.
 */
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    public interface IChangesHistoryServiceFactory
    {
        BaseChangesHistoryService GetChangesHistoryService(EntityEntry entity);
    }
}
