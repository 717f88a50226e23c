/*
 * Loads the authentication settings as a raw sequence of Entity Framework Configuration entities,
 * with a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries
{
    public interface ISecuritySettingsQueryService
    {
        Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Configuration>> GetAuthenticationSettings(CancellationToken cancellationToken);
    }
}
