/*
 * Loads a custom field by id, writes the requested Pinned value, saves through the unit of work,
 * then calls Remove on the custom-field cache. Unlike delete, a missing field yields a failure
 * Result rather than an exception.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Cache;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;

namespace Brivitro.Application.Features.CustomFields.Commands.PinCustomField;

internal class PinCustomFieldCommandHandler :
    ICommandRequestHandler<PinCustomFieldCommand>
{
    private IUnitOfWork unitOfWork;
    private readonly ICustomFieldsMemoryCache customFieldCache;

    public PinCustomFieldCommandHandler(IUnitOfWork unitOfWork, ICustomFieldsMemoryCache customFieldCache)
    {
        this.unitOfWork = unitOfWork;
        this.customFieldCache = customFieldCache;
    }

    public async Task<Result> Handle(PinCustomFieldCommand request, CancellationToken cancellationToken)
    {
        var customField = await unitOfWork.CustomFieldsRepository
            .GetCustomFieldById(request.CustomFieldId, cancellationToken);

        if (customField == null)
            return Result.Failure(CustomFieldErrors.cfNotExists);

        // There is no early return when the value is unchanged, so pinning an already pinned field
        // still saves and still clears the cache.
        customField.Pinned = request.Pinned;

        await unitOfWork.SaveChangesAsync(cancellationToken);

        // Remove runs only after the save has completed.
        customFieldCache.Remove();

        return Result.Success();
    }
}
