namespace Brivitro.Api.AppSettings
{
    /// <summary>
    /// The "JwtAuthentication" section: the key that signs the access tokens, the issuer and audience they are checked
    /// against (when set), and the lifetimes in seconds of the access token and of the refresh token.
    /// </summary>
    public class JwtAuthentication
    {
        public string TokensKey { get; set; }
        public string ValidIssuer { get; set; }
        public string ValidAudience { get; set; }
        /// <summary>Seconds, e.g. 900 gives 15 minutes.</summary>
        public int TokenExpiresIn { get; set; } = 900;
        /// <summary>Seconds, e.g. 86400 gives one day.</summary>
        public int RefreshTokenExpiresIn { get; set; } = 86400;
    }
}
