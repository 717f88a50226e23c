/*
 * Reads and writes login access codes through the shared repository context. Codes are added and
 * committed immediately, listed per email while still inside their validity window, and stamped
 * with a usage time by their code text.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AccessCode.Interfaces;
using Brivitro.Repository.Services.Features.AccessCode.Services;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.AccessCodes.Repository
{
	public class LoginAccessCodesRepository : BaseService, ILoginAccessCodesRepository
	{
		public LoginAccessCodesRepository(RepositoryDbContext repositoryDbContext) : base(repositoryDbContext)
		{
		}

		/// <summary>
		/// Returns the email's codes whose ExpiresAt is after the current UTC time but before that
		/// time plus CodeExpirationTime minutes. Expired codes and codes set to expire further out
		/// are both left out.
		/// </summary>
		public async Task<IEnumerable<LoginAccessCodes>> GetCodesByUser(string email, CancellationToken cancellationToken)
		{
			return await RepositoryContext.LoginAccessCodes
				.Where(ac => ac.Email == email &&
					ac.ExpiresAt < DateTime.UtcNow.AddMinutes(LoginAccessCodeGenerator.CodeExpirationTime) &&
					ac.ExpiresAt > DateTime.UtcNow)
				.ToListAsync(cancellationToken);
		}

		public async Task AddAccessCode(LoginAccessCodes accessCode, CancellationToken cancellationToken)
		{
			await RepositoryContext.LoginAccessCodes.AddAsync(accessCode);
			await RepositoryContext.SaveChangesAsync(cancellationToken);
		}

		public async Task SetAsUsed(string code, CancellationToken cancellationToken)
		{
			if (code == null)
				return;

			// Matches case-insensitively by upper-casing both sides, and updates only the first
			// matching row.
			LoginAccessCodes accessCode = await RepositoryContext.LoginAccessCodes
				.FirstOrDefaultAsync(ac => ac.Code.ToUpper() == code.ToUpper());
			accessCode.UsedAt = DateTime.UtcNow;
			await RepositoryContext.SaveChangesAsync(cancellationToken);
		}
	}
}
