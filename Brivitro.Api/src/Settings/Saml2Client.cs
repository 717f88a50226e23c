/*
 * A SAML2 client entry that pairs a display name with the client URL.
 */
namespace Brivitro.Api.Settings
{
    public class Saml2Client
    {
        public string DisplayName { get; set; }
        public string ClientUrl { get; set; }
    }
}
