/*
 * Key, certificate and CA file paths plus cipher and type for an SSL connection; only Type can be
 * reassigned after construction.
 */
namespace Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;

public class SSLResponse
{
    public string KeyPath { get; init; }

    public string CertificatePath { get; init; }

    public string CAPath { get; init; }

    public string Cipher { get; init; }

    public string Type { get; set; }
}
