/*
 * Declares async operations to generate a code for an email with a redirect URL, check a code's
 * validity, and mark codes used.
 */
namespace Brivitro.Repository.Services.Features.AccessCode.Interfaces;
public interface ILoginAccessCodesService
{
    Task GenerateCode(string email, string redirectUrl, CancellationToken cancellationToken);
    Task<bool> IsCodeValid(string code, string email, CancellationToken cancellationToken);
    Task SetAsUsed(string email, CancellationToken cancellationToken);
}
