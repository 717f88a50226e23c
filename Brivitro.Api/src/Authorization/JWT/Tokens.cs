using System;
using System.Text;
using Brivitro.Api.AppSettings;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;

namespace Brivitro.Api.Authorization.JWT
{
    /// <summary>
    /// Signing key and validation rules of the API's access tokens, read from the "JwtAuthentication" section, so
    /// that the tokens BaseUserSessionsService issues are the ones the JWT bearer scheme accepts.
    /// </summary>
    public static class Tokens
    {
        /// <summary>
        /// The UTF-8 bytes of JwtAuthentication:TokensKey. HMAC-SHA256 needs at least 32 bytes; a missing or shorter
        /// key stops the start rather than signing with a weak one.
        /// </summary>
        public static byte[] GetTokensKey(IConfiguration configuration)
        {
            string key = GetSettings(configuration).TokensKey;
            if (string.IsNullOrEmpty(key))
            {
                throw new InvalidOperationException("JwtAuthentication:TokensKey is not set in appsettings.json.");
            }

            byte[] bytes = Encoding.UTF8.GetBytes(key);
            if (bytes.Length < 32)
            {
                throw new InvalidOperationException("JwtAuthentication:TokensKey must be at least 32 bytes long.");
            }

            return bytes;
        }

        /// <summary>
        /// The signature is always checked against the configured key; issuer and audience only when they are set.
        /// <paramref name="validateLifetime"/> false accepts an expired token (used to read the token being refreshed).
        /// </summary>
        public static TokenValidationParameters GetTokenValidationParameters(IConfiguration configuration, bool validateLifetime)
        {
            JwtAuthentication settings = GetSettings(configuration);
            return new TokenValidationParameters
            {
                ValidateIssuerSigningKey = true,
                IssuerSigningKey = new SymmetricSecurityKey(GetTokensKey(configuration)),
                ValidateIssuer = !string.IsNullOrEmpty(settings.ValidIssuer),
                ValidIssuer = settings.ValidIssuer,
                ValidateAudience = !string.IsNullOrEmpty(settings.ValidAudience),
                ValidAudience = settings.ValidAudience,
                ValidateLifetime = validateLifetime,
                RequireExpirationTime = validateLifetime,
                ClockSkew = TimeSpan.Zero
            };
        }

        private static JwtAuthentication GetSettings(IConfiguration configuration)
        {
            return configuration.GetSection(nameof(JwtAuthentication)).Get<JwtAuthentication>() ?? new JwtAuthentication();
        }
    }
}
