/*
 * Renames an area without loading it first. A stub entity holding only the key is attached and its
 * Title is changed. SaveChanges then updates that row, and a missing area is reported as notFound.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.Areas.Commands.UpdateAreaTitle;

public class UpdateAreaTitleCommandHandler : ICommandRequestHandler<UpdateAreaTitleCommand>
{
    private readonly IUnitOfWork unitOfWork;

    public UpdateAreaTitleCommandHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result> Handle(UpdateAreaTitleCommand request, CancellationToken cancellationToken)
    {
        var area = new Brivitro.Repository.EntityFrameworkModel.Models.Areas
        {
            AreaId = request.Id
        };
        // Title is set after Attach, so the change tracker marks only Title as modified and the
        // update writes that single column.
        unitOfWork.AreasRepository.Attach(area);
        area.Title = request.Title;

        try
        {
            await unitOfWork.SaveChangesAsync(cancellationToken);
        }
        catch (DbUpdateConcurrencyException)
        {
            return Result.Failure(Errors.AreaErrors.notFound);
        }

        return Result.Success();
    }
}
