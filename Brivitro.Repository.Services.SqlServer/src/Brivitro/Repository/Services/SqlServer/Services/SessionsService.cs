/*
 * Records each web login attempt as a Sessions row and returns the row's generated id. Besides the
 * outcome, address and user agent, the row keeps the matching license id, if any, and a JSON
 * snapshot of the role actions granted to that license, fetched through the license and permission
 * services.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;

namespace Brivitro.Repository.Services.SqlServer.Services;

public class SessionsService : BaseService, ISessionsService
{
	private readonly ILicenseService licenseService;
	private readonly IPermissionService permissionService;
	private readonly IMemoryCache memoryCache;

	private const string I_PV_4_PREFIX = @"::ffff:";
		
	public SessionsService(RepositoryDbContext repositoryContext, 
		ILicenseService licenseService,
		IPermissionService permissionService,
		IMemoryCache memoryCache) : base(repositoryContext)
	{
		this.licenseService = licenseService;
		this.permissionService = permissionService;
		this.memoryCache = memoryCache;
	}
		
	/// <summary>
	/// When a user token is given and its string form is a key in the memory cache holding a
	/// string, nothing is written and -1 is returned instead of an id.
	/// </summary>
	public async Task<int> InsertAsync(string login, string authentication, bool isCorrect, string ip, string userAgent,
		string productVersion, Guid? userToken = default)
	{
		if (userToken.HasValue)
		{
			if (memoryCache.TryGetValue(userToken.ToString(), out string _))
			{
				return -1;
			}
		}

		var roleActionsDict = await GetRoleActionsDict(login);
		int? userId = (await licenseService.GetUserLicenseByLoginAsync(login, throwExceptionIfNotFound: false))?.LicenseId;
			
		// Status is "OK" or "FAIL", the authentication name is upper-cased, times use local time,
		// and RoleActions stays null when no actions were found.
		var session = new Sessions
		{
			Login = login,
			UserId = userId,
			Datetime = DateTime.Now,
			Authentication = authentication?.ToUpper(),
			Status = isCorrect ? "OK" : "FAIL",
			Product = "WEB",
			ProductVersion = productVersion,
			Ip = !(ip?.StartsWith(I_PV_4_PREFIX) ?? false) ? ip : ip[I_PV_4_PREFIX.Length..],
			UserAgent = userAgent,
			CreatedBy = login,
			CreationDate = DateTime.Now,
			LastModificationDate = DateTime.Now,
			ModifiedBy = login,
			SourceId = 0,
			RoleActions = roleActionsDict.Count != 0 ? JsonConvert.SerializeObject(roleActionsDict) : null
		};
		RepositoryContext.Sessions.Add(session);
		// SessionId is read after saving, so the value generated on insert is returned.
		await RepositoryContext.SaveChangesAsync();
		return session.SessionId;
	}	
		
	/// <summary>
	/// A blank login, or one without a license, yields an empty dictionary, which leaves
	/// RoleActions null.
	/// </summary>
	private async Task<Dictionary<string, int>> GetRoleActionsDict(string login)
	{
		if (string.IsNullOrWhiteSpace(login))
		{
			return new Dictionary<string, int>();
		}

		var user = await licenseService.GetUserLicenseByLoginAsync(login, throwExceptionIfNotFound: false);
		if (user is null)
		{
			return new Dictionary<string, int>();
		}

		return await permissionService.GetRoleActionsWithPermissionAssignmentByLicenseIdAsync(user.LicenseId, CancellationToken.None);
	}
}
