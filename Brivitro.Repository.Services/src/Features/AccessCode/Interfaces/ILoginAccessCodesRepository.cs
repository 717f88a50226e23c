/*
 * Declares async storage for login access codes keyed by email: reading a user's codes, adding
 * one, and marking codes as used.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.AccessCode.Interfaces;
public interface ILoginAccessCodesRepository
{
    Task<IEnumerable<LoginAccessCodes>> GetCodesByUser(string email, CancellationToken cancellationToken);
    Task AddAccessCode(LoginAccessCodes accessCode, CancellationToken cancellationToken);
    Task SetAsUsed(string email, CancellationToken cancellationToken);
}
