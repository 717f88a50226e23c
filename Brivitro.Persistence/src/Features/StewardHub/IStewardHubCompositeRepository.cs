/*
 * Declares the steward hub's data operations: rebuilding the suggestion tables, finding objects
 * that lack a user custom field and assigning one, listing primary-key suggestions and tables
 * without a primary key, and finding objects not yet linked to a domain and linking them. Most
 * reads come in pairs. One method returns a Sieve-filtered, sorted and paged list, and its partner
 * returns the filtered count of the same query.
 */
#region libraries

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Sieve.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Repository.EntityFrameworkModel.Models;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;

#endregion

namespace Brivitro.Persistence.Features.StewardHub;

public interface IStewardHubCompositeRepository
{
    Task RefreshSuggestions(CancellationToken cancellationToken = default);
    Task<IEnumerable<BaseAssetModel>> GetObjectsWithoutAssignedUserCF(SieveModel sieveModel, string fieldName, CancellationToken cancellationToken = default);
    Task<int> GetObjectsWithoutAssignedUserCFCount(SieveModel sieveModel, string fieldName, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns the input entries whose type matched one of the handled object kinds, grouped by
    /// kind. These are the filtered inputs, not a list of rows that actually changed.
    /// </summary>
    Task<IList<ObjectIdWithType>> AssignUserCFToObjects(IList<ObjectIdWithType> objectList, int userId, string fieldName, CancellationToken cancellationToken = default);
    Task<IEnumerable<PKSuggestionModel>> GetPKSuggestions(SieveModel sieveModel, CancellationToken cancellationToken = default);
    Task<int> GetPKSuggestionsCount(SieveModel sieveModel, CancellationToken cancellationToken = default);
    Task<IList<SuggestionsPrimaryKeys>> GetPermittedPkSuggestions(IEnumerable<int> suggestionIds, CancellationToken cancellationToken = default);
    Task<IEnumerable<TableWithoutPKModel>> GetTablesWithoutPK(SieveModel sieveModel, CancellationToken cancellationToken = default);
    Task<int> GetTablesWithoutPKCount(SieveModel sieveModel, CancellationToken cancellationToken = default);
    Task<IEnumerable<BaseAssetModel>> GetUnlinkedObjectsToDomain(SieveModel sieveModel, DomainTypeEnum domainType, CancellationToken cancellationToken = default);
    Task<int> GetUnlinkedObjectsToDomainCount(SieveModel sieveModel, DomainTypeEnum domainType, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns the objects that passed the permission check and were handed to the link
    /// repositories; containers that are not domains or areas are ignored.
    /// </summary>
    Task<List<ObjectIdWithType>> LinkObjectsToDomains(List<ObjectIdWithType> objectList, List<ObjectIdWithType> linkableContainerList, DomainTypeEnum domainType, CancellationToken cancellationToken = default);
}
