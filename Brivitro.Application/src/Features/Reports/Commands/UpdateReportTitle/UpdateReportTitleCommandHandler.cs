/*
 * Renames a report without loading it: a stub entity holding only the key is attached, its title
 * is set, and the save issues the update. Exceptions are mapped to report errors rather than
 * thrown.
 */
namespace Brivitro.Application.Features.Reports.Commands.UpdateReportTitle;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Reports.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Microsoft.EntityFrameworkCore;
using Model = Brivitro.Repository.EntityFrameworkModel.Models.Reports;

public class UpdateReportTitleCommandHandler : ICommandRequestHandler<UpdateReportTitleCommand>
{
    private readonly IUnitOfWork unitOfWork;

    public UpdateReportTitleCommandHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result> Handle(UpdateReportTitleCommand request, CancellationToken cancellationToken)
    {
        // Only the key is set here; because the title is assigned after Attach, change tracking
        // marks just that property as modified.
        var tag = new Model
        {
            ReportId = request.Id,
        };

        try
        {
            this.unitOfWork.ReportsRepository.Attach(tag);
            tag.Title = request.Title;

            await this.unitOfWork.SaveChangesAsync(cancellationToken);
        }
        catch (DbUpdateConcurrencyException)
        {
            // An update that affects no row raises a concurrency exception, which is read here as
            // the report not existing.
            return Result.Failure(ReportErrors.notFound);
        }
        catch
        {
            return Result.Failure(ReportErrors.unknown);
        }

        return Result.Success();
    }
}
