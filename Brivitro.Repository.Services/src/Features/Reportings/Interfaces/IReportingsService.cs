/*
 * Declares reporting database operations on top of the base database, custom field and naming
 * contracts: object data and page data both return a database DTO by id, alongside lookups of
 * linked containers and of available object link types. Every method declared here takes an
 * optional cancellation token.
 */
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Databases.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Reportings.Interfaces;

public interface IReportingsService: IBaseDatabasesService, IObjectCustomFields, INameableObjectService
{
	Task<DatabaseDTO> GetObject(int id, CancellationToken ct = default);
	Task<DatabaseDTO> GetPageData(int id, CancellationToken ct = default);
	Task<LinkedContainersDTO> GetContainers(int id, CancellationToken ct = default);
	Task<IEnumerable<ObjectLinkDTO>> GetAvailableTypes(int id, CancellationToken ct = default);
}
