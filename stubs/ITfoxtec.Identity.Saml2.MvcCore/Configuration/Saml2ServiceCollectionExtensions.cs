// Stands in for ITfoxtec.Identity.Saml2.MvcCore's service registration (AddSaml2), written from the API's call
// AddSaml2("/Auth/Login", false). The SAML session lives in an authentication cookie of its own scheme, signed in to
// after a SAML response has been accepted; the JWT bearer scheme stays the API's default.
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.Extensions.DependencyInjection;

namespace ITfoxtec.Identity.Saml2.MvcCore.Configuration
{
    public static class Saml2ServiceCollectionExtensions
    {
        /// <summary>Name of the cookie authentication scheme that holds the SAML session.</summary>
        public const string Saml2Scheme = "saml2";

        /// <summary>
        /// Registers the cookie scheme of the SAML session: unauthenticated requests of that scheme are sent to
        /// <paramref name="loginPath"/>; <paramref name="slidingExpiration"/> renews the cookie while it is used.
        /// The default authentication schemes are left as they are.
        /// </summary>
        public static IServiceCollection AddSaml2(this IServiceCollection services, string loginPath = "/Auth/Login", bool slidingExpiration = false)
        {
            services.AddAuthentication()
                .AddCookie(Saml2Scheme, options =>
                {
                    options.LoginPath = loginPath;
                    options.SlidingExpiration = slidingExpiration;
                    options.Cookie.Name = Saml2Scheme;
                    options.Cookie.HttpOnly = true;
                });
            return services;
        }
    }
}
