/*
 * Renames a program without loading it first: a stub entity holding only the id is attached, its
 * title is set and the change is saved.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Programs.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Microsoft.EntityFrameworkCore;
using ProcedureModel = Brivitro.Repository.EntityFrameworkModel.Models.Procedures;

namespace Brivitro.Application.Features.Programs.Commands.UpdateProgramTitle;

public class UpdateProgramTitleCommandHandler : ICommandRequestHandler<UpdateProgramTitleCommand>
{
    private readonly IUnitOfWork unitOfWork;

    public UpdateProgramTitleCommandHandler(IUnitOfWork unitOfWork) => this.unitOfWork = unitOfWork;

    public async Task<Result> Handle(UpdateProgramTitleCommand request, CancellationToken cancellationToken)
    {
        var program = new ProcedureModel { ProcedureId = request.Id };
        // Attaching before setting Title lets Entity Framework track only Title as modified, so
        // the update writes just that column.
        this.unitOfWork.ProgramsRepository.Attach(program);
        program.Title = request.Title;

        try
        {
            await this.unitOfWork.SaveChangesAsync(cancellationToken);
        }
        catch (DbUpdateConcurrencyException)
        {
            return Result.Failure(ProgramErrors.notFound);
        }

        return Result.Success();
    }
}
