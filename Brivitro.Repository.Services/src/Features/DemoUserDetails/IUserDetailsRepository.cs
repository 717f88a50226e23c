/*
 * Declares storage for UserDetails records: adding one, and reading one back by a Guid token with
 * a required cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.DemoUserDetails
{
    public interface IUserDetailsRepository
    {
        Task AddDetails(UserDetails userDetails);
        Task<UserDetails> GetUserDetails(Guid token, CancellationToken cancellationToken);
    }
}
