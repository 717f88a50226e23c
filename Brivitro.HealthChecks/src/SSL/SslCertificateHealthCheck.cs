/*
 * Checks the TLS certificate served on port 443 of the local address that received the current
 * HTTP request. It does this by performing a client handshake and reading the certificate the
 * server presents. The result is healthy, with the expiry date, while NotAfter is still ahead. It
 * is unhealthy when NotAfter has passed or no certificate arrives, and it reports certificate
 * check failed for any exception, including a null HttpContext when no request is in progress.
 */
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Brivitro.HealthChecks.Checks.SSL;

public class SslCertificateHealthCheck : IHealthCheck
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public SslCertificateHealthCheck(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    public async Task<HealthCheckResult> CheckHealthAsync(
        HealthCheckContext context,
        CancellationToken cancellationToken = default)
    {
        try
        {
            var certificate =
                await GetSslCertificateAsync(cancellationToken);

            if (certificate is null)
                return HealthCheckResult.Unhealthy("No SSL certificate found");

            // NotAfter is in local time, so it is compared with DateTime.Now, and "O" formats it
            // in round-trip ISO 8601 form.
            if (DateTime.Now > certificate.NotAfter)
            {
                var expiredData = new SslCertificateHealthCheckData
                {
                    Status = SslCertificateErrors.certificateExpired.Item1,
                    Error = SslCertificateErrors.certificateExpired.Item2,
                    CertificateExpirationDate = certificate.NotAfter.ToString("O")
                };

                return HealthCheckResult.Unhealthy(SslCertificateErrors.certificateExpired.Item2,
                    data: expiredData.ToDictionary());
            }

            var validData = new SslCertificateHealthCheckData
            {
                Status = SslCertificateErrors.certificateValid.Item1,
                CertificateExpirationDate = certificate.NotAfter.ToString("O")
            };

            return HealthCheckResult.Healthy(SslCertificateErrors.certificateValid.Item2,
                data: validData.ToDictionary());
        }
        catch (Exception ex)
        {
            var exceptionData = new SslCertificateHealthCheckData
            {
                Status = SslCertificateErrors.certificateCheckFailed.Item1,
                Error = ex.Message
            };

            return HealthCheckResult.Unhealthy(SslCertificateErrors.certificateCheckFailed.Item2, exception: ex,
                data: exceptionData.ToDictionary());
        }
    }

    private async Task<System.Security.Cryptography.X509Certificates.X509Certificate2?> GetSslCertificateAsync(
        CancellationToken cancellationToken)
    {
        // The SNI name is the request's Host header without its port, while the connection goes to
        // the local IP that accepted the request, so the server presents the certificate it would
        // serve for that host.
        var host = _httpContextAccessor.HttpContext!.Request.Host.Host;

        var localAddress = _httpContextAccessor.HttpContext!.Connection.LocalIpAddress!;

        using var tcpClient = new TcpClient();
        await tcpClient.ConnectAsync(localAddress, 443, cancellationToken);

        await using var sslStream = new SslStream(tcpClient.GetStream());
        // SslProtocols.None lets the operating system choose the protocol, and false skips
        // revocation checks. With no validation callback, an untrusted or name-mismatched
        // certificate makes the handshake throw AuthenticationException, which ends in the catch.
        await sslStream.AuthenticateAsClientAsync(host, null, SslProtocols.None, false);

        if (sslStream.RemoteCertificate is null)
            return null;

        return new System.Security.Cryptography.X509Certificates.X509Certificate2(
            sslStream.RemoteCertificate);
    }
}
