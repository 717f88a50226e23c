using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AccessCode.Interfaces;

namespace Brivitro.Repository.Services.Features.AccessCode.Services;

/// <summary>
/// A code is valid when it is the newest code made for the address, belongs to that address, has not
/// expired and has not been used. Codes and addresses compare without regard to case.
/// </summary>
public class LoginAccessCodeValidator : ILoginAccessCodeValidator
{
    public bool ValidateCode(string code, string email, IEnumerable<LoginAccessCodes> codes)
    {
        if (string.IsNullOrWhiteSpace(code) || codes == null)
        {
            return false;
        }

        var entity = codes.FirstOrDefault(x => string.Equals(x.Code, code.Trim(), StringComparison.OrdinalIgnoreCase));
        return entity != null
            && ValidateEmail(entity, email)
            && ValidateExpiration(entity, DateTime.UtcNow)
            && IsNewest(entity, codes)
            && !IsUsed(entity);
    }

    public bool ValidateEmail(LoginAccessCodes entity, string email)
    {
        return string.Equals(entity.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase);
    }

    public bool ValidateExpiration(LoginAccessCodes entity, DateTime utcNow)
    {
        return entity.ExpiresAt > utcNow;
    }

    /// <summary>
    /// A later code for the same address makes the earlier ones void.
    /// </summary>
    public bool IsNewest(LoginAccessCodes entity, IEnumerable<LoginAccessCodes> codes)
    {
        return !codes.Any(x => x.ExpiresAt > entity.ExpiresAt);
    }

    public bool IsUsed(LoginAccessCodes entity)
    {
        return entity.UsedAt.HasValue;
    }
}
