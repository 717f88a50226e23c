/*
 * Fetches, as tracked entities through the BaseService context, the configuration rows for each of
 * the eight authentication keys listed in the query. A key with no row is simply absent from the
 * result, so callers cannot assume eight entries or any particular order.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries;

public class SecuritySettingsQueryService : BaseService, ISecuritySettingsQueryService
{
    public SecuritySettingsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }
        
    public async Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Configuration>> GetAuthenticationSettings(CancellationToken cancellationToken)
    {
        // Entity Framework translates the chained Equals calls into one SQL WHERE with OR terms,
        // so all rows come back in a single round trip. Supporting another authentication method
        // means adding its key here.
        return await RepositoryContext.Configuration
            .Where(x => x.Key.Equals("AUTHENTICATION_AD")
                        || x.Key.Equals("AUTHENTICATION_SSO")
                        || x.Key.Equals("AUTHENTICATION_SQL")
                        || x.Key.Equals("AUTHENTICATION_WINDOWS")
                        || x.Key.Equals("AUTHENTICATION_GOOGLE")
                        || x.Key.Equals("AUTHENTICATION_AZURE_AD")
                        || x.Key.Equals("AUTHENTICATION_CODE")
                        || x.Key.Equals("AUTHENTICATION_REDIRECT_SSO")
            ).ToListAsync(cancellationToken);
    }
}
