using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Glossaries.DTO;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Glossaries.Interfaces;

/// <summary>
/// This interface adds only creation. Other writes come from the two base interfaces.
/// </summary>
public interface IGlossariesWriteService: IWritableDatabaseObjectService, ICustomFieldsWriteMarkerService
{
    /// <summary>
    /// Creates a new glossaries object.
    /// </summary>
    /// <param name="glossaryCreateDTO">The data transfer object containing the details of the glossaries to be created.</param>
    /// <returns>The ID of the newly created glossaries object.</returns>
    Task<int> AddAsync(GlossaryCreateDTO glossaryCreateDTO);
}
