/*
 * Extends the shared object, writable-database-object and custom-field write contracts with domain
 * writes. These mark a link important, link objects, link containers and create a domain from a
 * DTO.
 */
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Domains.Interfaces;

public interface IDomainWriteService : IObjectWriteService, IWritableDatabaseObjectService, ICustomFieldsWriteMarkerService
{
    Task MarkDomainLinkImportant(MarkLinkImportantCommand cmd);
    Task LinkObjects(LinkObjectsCommand cmd);
    Task<LinkContainersCommandResponse> LinkContainers(LinkContainersCommand cmd);
    /// <summary>
    /// Returns the new domain's int result and is the only member here taking a cancellation token,
    /// which has no default.
    /// </summary>
    Task<int> AddAsync(DomainCreateDTO domainCreateDTO, CancellationToken cancellationToken);
}
