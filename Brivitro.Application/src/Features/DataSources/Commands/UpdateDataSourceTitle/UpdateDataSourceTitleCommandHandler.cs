/*
 * Sets a data source's title by attaching a key-only entity and saving, without loading the row
 * first.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataSources.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.DataSources.Commands.UpdateDataSourceTitle;

public class UpdateDataSourceTitleCommandHandler : ICommandRequestHandler<UpdateDataSourceTitleCommand>
{
    private IUnitOfWork unitOfWork;

    public UpdateDataSourceTitleCommandHandler(IUnitOfWork unitOfWork) =>
        this.unitOfWork = unitOfWork;

    public async Task<Result> Handle(UpdateDataSourceTitleCommand request, CancellationToken cancellationToken)
    {
        // The stub holds only the key; Title is assigned after Attach so the save writes it as a
        // change to that row.
        var filter = new Databases() { DatabaseId = request.Id };
        unitOfWork.PublicDataSourcesRepository.Attach(filter);
        filter.Title = request.Title;
        try
        {
            await unitOfWork.SaveChangesAsync(cancellationToken);
        }
        catch (DbUpdateConcurrencyException)
        {
            // When no row has this id the save affects nothing, which EF Core reports as a
            // concurrency exception, so it maps to not found.
            return Result.Failure(DataSourceErrors.notFound);
        }

        return Result.Success();
    }
}
