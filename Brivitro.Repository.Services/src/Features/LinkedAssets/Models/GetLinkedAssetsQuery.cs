using Brivitro.Shared.Enums;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.LinkedAssets.Models
{
    /// <summary>
    /// Assets of one type linked to a domain or an area (and to the nested areas given), paged and
    /// filtered by the Sieve model. GetForDomain or GetForAreas picks the context.
    /// </summary>
    public class GetLinkedAssetsQuery
    {
        public SharedObjectTypeEnum.ObjectType ObjectType { get; }
        public string ObjectSubType { get; }
        public IEnumerable<int> NestedAreaIds { get; }
        public SieveModel SieveModel { get; }
        public int? DomainId { get; private set; }
        public int? AreaId { get; private set; }
        public bool DomainContext => DomainId.HasValue;

        public GetLinkedAssetsQuery(SharedObjectTypeEnum.ObjectType objectType, string objectSubType, IEnumerable<int> nestedAreaIds, SieveModel sieveModel)
        {
            ObjectType = objectType;
            ObjectSubType = objectSubType;
            NestedAreaIds = nestedAreaIds ?? Enumerable.Empty<int>();
            SieveModel = sieveModel ?? new SieveModel();
        }

        public GetLinkedAssetsQuery GetForDomain(int domainId)
        {
            DomainId = domainId;
            AreaId = null;
            return this;
        }

        public GetLinkedAssetsQuery GetForAreas(int areaId)
        {
            AreaId = areaId;
            DomainId = null;
            return this;
        }
    }
}
