/*
 * Declares a single operation that builds a URL string from a given path.
 */
namespace Brivitro.Repository.Services.Services
{
    public interface IOAuth2UrlService
    {
        string BuildDynamicUrl(string path);
    }
}
