/*
 * Looks up the follow records that one user holds for a set of objects of a single type. The login
 * is resolved to a license through the license service. The Following table is then filtered by
 * the type's string form, the given object ids and that license's id.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

public class CollectionFollowingService : BaseService
{
    private readonly ILicenseService licenseService;

    public CollectionFollowingService(RepositoryDbContext repositoryContext, ILicenseService licenseService) : base(repositoryContext)
    {
        this.licenseService = licenseService;
    }

    public async Task<IList<EntityFrameworkModel.Models.Following>> GetFollowings(string login, FollowingObjectTypeEnum.FollowingObjectType followingObjectType, IEnumerable<int> ids)
    {
        Licenses user = await this.licenseService.GetUserLicenseByLoginAsync(login, true);
        // A null or empty id list returns an empty list without querying Following. The license
        // lookup above has already run by this point.
        if (ids is null || ids.Count() == 0)
        {
            return new List<EntityFrameworkModel.Models.Following>();
        }
            
        // The object type is compared as the string from TypeToString. The ids.Contains call
        // becomes a SQL membership test on ObjectId, so each call returns only rows whose ObjectId
        // is in the list.
        return await this.RepositoryContext.Following.Where(x =>
            x.ObjectType.Equals(FollowingObjectTypeEnum.TypeToString(followingObjectType)) && ids.Contains(x.ObjectId) && x.UserId == user.LicenseId).ToListAsync();
    }
}
