/*
 * Validates a username and password for a given login method and reports the outcome as a Result
 * rather than a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Configuration.Enums;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Login.Interfaces
{
    public interface ILoginValidator
    {
        Task<Result> ValidateAsync(LoginMethodEnum.Enum loginMethod, string username, string password, CancellationToken ct);
    }
}
