/*
 * Writes activity log entries through the per-user repository context, saving each entry as soon
 * as it is added.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using System;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.ActivityLogs
{
    public class ActivityLogsRepository : IActivityLogsRepository
    {
        private readonly CustomRepositoryContext customRepositoryContext;

        public ActivityLogsRepository(CustomRepositoryContext customRepositoryContext)
        {
            this.customRepositoryContext = customRepositoryContext;
        }

        public async Task InsertAsync(PortalActivityLogs activityLog)
        {
            // AddAsync only starts tracking the entity. Nothing is written yet.
            await customRepositoryContext
                    .PortalActivityLogs
                    .AddAsync(activityLog);
            // Commits the new entry along with any other pending changes tracked by this context.
            await customRepositoryContext.SaveChangesAsync();
        }
    }
}
