/*
 * Declares registration, which takes a UserDetailDTO and returns a Licenses entity. The
 * cancellation token must be passed.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.DemoUserDetails
{
    public interface IUserDetailsService
    {
        Task<Licenses> Register(UserDetailDTO userDetailDTO, CancellationToken cancellationToken);
    }
}
