using Brivitro.Repository.Services.Features.Glossaries.DTO;

namespace Brivitro.Repository.Services.Features.Glossaries.Interfaces.Commands;

/// <summary>
/// Same signature as IGlossariesWriteService.AddAsync.
/// </summary>
public interface IGlossariesCommandService
{
    /// <summary>
    /// Create a new Glossary object.
    /// </summary>
    /// <param name="glossaryCreateDTO">The data transfer object containing the details of the glossary to be created.</param>
    /// <returns>The ID of the newly created glossary.</returns>
    Task<int> AddAsync(GlossaryCreateDTO glossaryCreateDTO);
}
