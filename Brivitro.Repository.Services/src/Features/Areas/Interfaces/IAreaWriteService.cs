/*
 * Combines three base write interfaces with area-specific operations: marking a link important,
 * linking objects, and adding an area from AreaCreateDTO, which returns an int.
 */
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Models.Command;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Areas.Interfaces;

public interface IAreaWriteService : IObjectWriteService, IWritableDatabaseObjectService, ICustomFieldsWriteMarkerService
{

    Task MarkAreaLinkImportant(MarkLinkImportantCommand cmd);
    Task LinkObjects(LinkObjectsCommand cmd);
    Task<int> AddAsync(AreaCreateDTO areaCreateDto, CancellationToken cancellationToken);
}
