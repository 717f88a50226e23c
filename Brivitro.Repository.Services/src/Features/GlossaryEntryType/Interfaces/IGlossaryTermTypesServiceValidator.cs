/*
 * Validates glossary term type commands, with one method each for create, delete and patch. Delete
 * and patch check a GlossaryTermTypeWithTermCount, so the type and its term count must be loaded
 * before either is called.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryTermType.DTO;

namespace Brivitro.Repository.Services.Features.GlossaryEntryType.Interfaces
{
    public interface IGlossaryTermTypesServiceValidator
    {
        Task ValidateCreateInput(GlossaryTermTypeCreateDTO glossaryEntryTypeCreateDTO, CancellationToken cancellationToken);
        Task ValidateDeleteInput(GlossaryTermTypeWithTermCount glossaryTermTypeWithTermCount, CancellationToken cancellationToken);
        Task ValidatePatchInput(GlossaryTermTypeWithTermCount glossaryTermTypeWithTermCount, GlossaryTermTypePatchDTO glossaryEntryTypePatchDTO, CancellationToken cancellationToken);
    }
}
