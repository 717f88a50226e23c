/*
 * Sets a column's description by loading the column, changing its property and saving through the
 * unit of work; an unknown id returns the column not-found failure without saving.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Columns.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Columns.Commands.UpdateDescriptionCommand;

public class UpdateColumnDescriptionCommandHandler : ICommandRequestHandler<UpdateDescriptionCommand>
{
    private readonly IUnitOfWork unitOfWork;

    public UpdateColumnDescriptionCommandHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result> Handle(UpdateDescriptionCommand request, CancellationToken cancellationToken)
    {
        var columnsModel = await unitOfWork.ColumnsRepository.GetByIdAsync(request.Id, cancellationToken);
        if (columnsModel == null)
        {
            return Result.Failure(ColumnErrors.notFound);
        }
        // The description is not validated, so null or empty text is stored as given.
        columnsModel.Description = request.Description;

        // No update call is made on the repository; the change reaches storage only through this
        // save.
        await unitOfWork.SaveChangesAsync(cancellationToken);

        return Result.Success();
    }
}
