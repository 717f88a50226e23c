/*
 * Declares checks on login access codes: validating a code for an email against a set of codes,
 * and separately checking the email, expiry against a caller-supplied UTC time, newest status and
 * used status.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.AccessCode.Interfaces;

public interface ILoginAccessCodeValidator
{
    bool ValidateCode(string code, string email, IEnumerable<LoginAccessCodes> codes);
    bool ValidateEmail(LoginAccessCodes entity, string email);
    bool ValidateExpiration(LoginAccessCodes entity, DateTime utcNow);
    bool IsNewest(LoginAccessCodes entity, IEnumerable<LoginAccessCodes> codes);
    bool IsUsed(LoginAccessCodes entity);
}
