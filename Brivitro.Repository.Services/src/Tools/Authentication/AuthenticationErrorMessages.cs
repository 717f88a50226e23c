/*
 * Holds two fixed message texts: one for a failed login, and one for a user who authenticated but
 * has no documentation access.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Tools.Authentication
{
    public static class AuthenticationErrorMessages
    {
        public const string LOGIN_FAILED = "Login attempt failed.";
        public const string ACCESS_WITHOUT_ANY_PERMISSIONS = "Authentication was successful, but user is not allowed access to any documentation. Contact your administrator to assign access in the Brivitro Portal.";
    }
}
