using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.ReportingObjects.DTO;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Shared.Enums;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;

/// <summary>
/// Report entity service with naming, custom field and permission contracts.
/// </summary>
public interface IReportsEntityService: IBaseObjectService, IObjectCustomFields, INameableObjectService
{
	/// <summary>
	/// Gets report page details of inner Reports.
	/// </summary>
	Task<ReportDTO> GetPageData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default);
	/// <summary>
	/// Gets report overview details of inner Reports.
	/// </summary>
	Task<ReportDTO> GetOverviewData(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default);
	/// <summary>
	/// Gets list of Reports DTO.
	/// Pagination and title sorting for Database as parent only
	/// </summary>
	Task<CollectionDTO<ReportDTO>> GetObjectsAsync(int id, SharedObjectTypeEnum.ObjectType objectType, List<Reports> reports, CancellationToken cancellationToken = default);
	/// <summary>
	/// Gets list of Report parameters.
	/// </summary>
	Task<CollectionDTO<ParameterDTO>> GetObjectParameters(SieveModel sieveModel = null, CancellationToken cancellationToken = default);
	/// <summary>
	/// Unlike GetObjectParameters, the Sieve model and token have no defaults.
	/// </summary>
	Task<int> GetObjectParameterCount(SieveModel sieveModel, CancellationToken cancellationToken);
	/// <summary>
	/// Created for permissions so Scanner and Embedding service can use it.
	/// </summary>
	/// <param name="id">Model id</param>
	/// <returns>True if user has any role action</returns>
	Task<bool> HasPermission(int id, RoleActionType.RoleAction roleAction);
	/// <summary>
	/// Lists every role action the user has on the object.
	/// </summary>
	Task<IEnumerable<RoleActionType.RoleAction>> GetPermissions(int id);
	/// <summary>
	/// Description is looked up by object id and type.
	/// </summary>
	Task<DescriptionDTO> GetDescription(int objectId, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default);
	/// <summary>
	/// Checks if the object has usage metrics assigned as Custom Field.
	/// Uses the same logic as GetTagsAndUsageMetrics service (only checking CF, not imports).
	/// </summary>
	Task<bool> HasAnyUsageMetrics(int objectId, CancellationToken cancellationToken = default);
	/// <summary>
	/// Gets containers (domains/areas) linked to the report.
	/// </summary>
	Task<LinkedContainersDTO> GetContainers(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken = default);
}
