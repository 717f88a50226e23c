/*
 * Renames a domain without loading it first. A stub entity holding only the key is attached, its
 * title is changed, and the change is saved. A missing row surfaces as a concurrency exception and
 * is reported as not found.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Domains.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.Domains.Commands.UpdateDomainTitle;

public class UpdateDomainTitleCommandHandler : ICommandRequestHandler<UpdateDomainTitleCommand>
{
    private readonly IUnitOfWork unitOfWork;

    public UpdateDomainTitleCommandHandler(IUnitOfWork unitOfWork) => 
        this.unitOfWork = unitOfWork;

    public async Task<Result> Handle(UpdateDomainTitleCommand request, 
        CancellationToken cancellationToken)
    {
        var createdDomain = new Brivitro.Repository.EntityFrameworkModel.Models.Domains
        {
            DomainId = request.Id,
        };
        unitOfWork.DomainsRepository.Attach(createdDomain);
        // The title is assigned after attaching, so it is recorded as a change to the attached
        // stub.
        createdDomain.Title = request.Title;

        try
        {
            await unitOfWork.SaveChangesAsync(cancellationToken);
        }
        catch (DbUpdateConcurrencyException)
        {
            // EF Core raises this when the update affects zero rows, which here means no domain
            // has that id.
            return Result.Failure(DomainErrors.notFound);
        }

        return Result.Success();
    }
}
