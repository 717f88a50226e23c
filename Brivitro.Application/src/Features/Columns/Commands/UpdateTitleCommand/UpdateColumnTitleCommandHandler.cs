/*
 * Renames a column: it loads the column by id and returns the column not-found failure if it is
 * absent. Otherwise it sets the title and saves through the unit of work.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Columns.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Features.Columns.Commands.UpdateTitleCommand;

public class UpdateColumnTitleCommandHandler : ICommandRequestHandler<UpdateColumnTitleCommand>
{
    private readonly IUnitOfWork unitOfWork;

    public UpdateColumnTitleCommandHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result> Handle(UpdateColumnTitleCommand request, CancellationToken cancellationToken)
    {
        var columnsModel = await unitOfWork.ColumnsRepository.GetByIdAsync(request.Id, cancellationToken);
        if (columnsModel == null)
        {
            return Result.Failure(ColumnErrors.notFound);
        }
        columnsModel.Title = request.Title;

        // The new title is written only by this save; the validator lets a null title through, so
        // null is stored as given.
        await unitOfWork.SaveChangesAsync(cancellationToken);
        return Result.Success();
    }
}
