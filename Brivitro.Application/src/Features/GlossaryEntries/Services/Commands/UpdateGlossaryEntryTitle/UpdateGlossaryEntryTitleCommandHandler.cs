/*
 * Renames a glossary entry without loading it first. A stub entity that holds only the id is
 * attached, its title is changed and the change is saved.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.GlossaryEntries.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Commands.UpdateGlossaryEntryTitle;

public class UpdateGlossaryEntryTitleCommandHandler : ICommandRequestHandler<UpdateGlossaryEntryTitleCommand>
{
    private readonly IUnitOfWork unitOfWork;
    public UpdateGlossaryEntryTitleCommandHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }
    public async Task<Result> Handle(UpdateGlossaryEntryTitleCommand request, CancellationToken cancellationToken)
    {
        GlossaryTerms glossaryEntry = new()
        {
            TermId = request.Id
        };
        // Attaching before Title is set lets change tracking mark only Title as modified, so the
        // update touches that one column.
        unitOfWork.GlossaryEntriesRepository.Attach(glossaryEntry);

        glossaryEntry.Title = request.Title;

        try
        {
            await unitOfWork.SaveChangesAsync(cancellationToken);
        }
        catch (DbUpdateConcurrencyException)
        {
            // If no row has that id, the update affects zero rows. EF Core reports this as a
            // concurrency exception, which is mapped to not found here.
            return Result.Failure(GlossaryEntryErrors.notFound);
        }

        return Result.Success();
    }
}
