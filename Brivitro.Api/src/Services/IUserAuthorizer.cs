/*
 * Tries to authorize against a Licenses record, reporting success as a bool.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading.Tasks;

namespace Brivitro.Api.Services;

public interface IUserAuthorizer
{
    Task<bool> TryAuthorize(Licenses license);
}
