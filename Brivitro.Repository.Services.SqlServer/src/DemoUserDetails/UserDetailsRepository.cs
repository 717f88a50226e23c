/*
 * Reads and stores user details with Entity Framework Core through the context supplied by the
 * base service.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DemoUserDetails;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DemoUserDetails
{
    public class UserDetailsRepository: BaseService, IUserDetailsRepository
    {
        public UserDetailsRepository(RepositoryDbContext repositoryContext) : base(repositoryContext)
        { }

        /// <summary>
        /// Returns the first user details whose license Guid matches the token, or null if none
        /// does. The License navigation becomes part of the query.
        /// </summary>
        public async Task<UserDetails> GetUserDetails(Guid token, CancellationToken cancellationToken)
        {
            return await RepositoryContext.UserDetails
                .Where(x => x.License.Guid == token)
                .FirstOrDefaultAsync(cancellationToken: cancellationToken);
        }

        /// <summary>
        /// SaveChangesAsync commits right away, together with any other pending changes on the same
        /// context, and no cancellation token is passed.
        /// </summary>
        public async Task AddDetails(UserDetails userDetails)
        {
            RepositoryContext.UserDetails.Add(userDetails);
            await RepositoryContext.SaveChangesAsync();
        }
    }
}
