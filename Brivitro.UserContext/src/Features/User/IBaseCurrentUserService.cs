/*
 * Exposes Login, Id and IsApiClient for the current user; the change-history services read Id as
 * each record's user id.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using System.Security.Claims;

namespace Brivitro.UserContext.Features.User
{
    public interface IBaseCurrentUserService
    {
        public string Login { get; }
        public int Id { get; }
        public bool IsApiClient { get; }
    }
}
