/*
 * Reads configuration rows through the context held by BaseService. It returns three things: the
 * basic settings set selected by BasicSettingsMapper's filter, the web tracking row, and the
 * allowed avatar file extensions. Each method is one query, and the methods share no state beyond
 * the context.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using Brivitro.Repository.Services.SqlServer.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries;

public class BasicSettingsQueryService : BaseService, IBasicSettingsQueryService
{
        public BasicSettingsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
        {
        }

        public async Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Configuration>> GetBasicSettings(CancellationToken ct)
        {
            return await RepositoryContext.Configuration
                .Where(BasicSettingsMapper.BasicSettingsFilter)
                .ToListAsync(ct);
        }
        
        public async Task<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> GetWebTrackingConfig(CancellationToken ct)
        {
            // Returns null when no row has this key, so callers must handle a missing entry.
            return await RepositoryContext.Configuration.FirstOrDefaultAsync(x => x.Key.Equals("WEB_TRACKING"), ct);
        }

        public async Task<IEnumerable<string>> GetWebAllowAvatarExtensions(CancellationToken ct)
        {
            var configModel = await RepositoryContext.Configuration
                .FirstOrDefaultAsync(x => x.Key.Equals("WEB_ALLOW_AVATAR_EXTENSIONS"), ct);
            // The stored value is lower-cased, split on commas and trimmed, so "PNG, Jpg" gives
            // "png" and "jpg". A missing row gives an empty sequence rather than null.
            return configModel?.Value.ToLower().Split(",").Select(x => x.Trim()) ?? Array.Empty<string>();
        }
}
