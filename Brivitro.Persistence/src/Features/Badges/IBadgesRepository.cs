using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Sieve.Models;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Badges;

/// <summary>
/// Badge definitions, with paged log and asset queries driven by Sieve models.
/// </summary>
public interface IBadgesRepository : IRepository<Repository.EntityFrameworkModel.Models.Badges>
{
    Task<IList<Repository.EntityFrameworkModel.Models.Badges>> GetBadgeDefinitions(CancellationToken cancellationToken);
    Task<Repository.EntityFrameworkModel.Models.Badges> GetByTitleAsync(string title, CancellationToken cancellationToken);
    Task<List<Repository.EntityFrameworkModel.Models.Badges>> GetAllWithLinksAsync();
    /// <summary>
    /// Highest sort value in use; a new badge can take this plus one to be placed last.
    /// </summary>
    Task<int> GetMaxSort(CancellationToken cancellationToken = default);
    /// <summary>
    /// The list and the count take the same Sieve model so paging totals match the page; keep their
    /// filters in step.
    /// </summary>
    Task<List<AssetWithBadgeModel>> GetBadgesLog(SieveModel sieveModel, CancellationToken cancellationToken);
    Task<int> GetBadgesLogCount(SieveModel sieveModel, CancellationToken cancellationToken);
    /// <summary>
    /// Limited to assets of one object type group.
    /// </summary>
    Task<List<BaseAssetModelWithDescription>> GetBadgesAssets(SieveModel sieveModel, SharedObjectTypeGroupEnum.ObjectTypeGroup group, CancellationToken cancellationToken);
    Task<int> GetBadgesAssetsCount(SieveModel sieveModel, SharedObjectTypeGroupEnum.ObjectTypeGroup group, CancellationToken cancellationToken);
    /// <summary>
    /// The extra filter applies to badge links before definitions are gathered for the objects.
    /// </summary>
    Task<List<BadgeDefinitionForObjectModel>> GetBadgeDefinitionsForObjects(HashSet<ObjectIdWithType> objects, Expression<System.Func<BadgeLinks, bool>> filterExpression, CancellationToken cancellationToken);
}
