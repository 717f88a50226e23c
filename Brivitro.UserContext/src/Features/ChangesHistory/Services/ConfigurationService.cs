/*
 * Reports whether history saving is switched on by looking for a configuration row whose key is
 * SAVE_HISTORY_OF_CHANGES and whose value is ENABLED.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.UserContext.Features.ChangesHistory.Services
{
    public class ConfigurationService
    {
        private bool? saveHistoryOfChanges; // Used for caching setting value
        public async Task<bool> IsSaveHistoryOfChangesEnabled(RepositoryDbContext repositoryDbContext)
        {
            // Once set, the cached answer is returned for the life of this instance and the passed
            // context is not queried, so later configuration edits go unseen.
            if (this.saveHistoryOfChanges.HasValue)
                return this.saveHistoryOfChanges.Value;

            var saveHistoryOfChanges = await repositoryDbContext.Configuration.AnyAsync(x => x.Key.Equals("SAVE_HISTORY_OF_CHANGES") && x.Value.Equals("ENABLED"));
            this.saveHistoryOfChanges = saveHistoryOfChanges;

            return this.saveHistoryOfChanges.Value;
        }
    }
}
