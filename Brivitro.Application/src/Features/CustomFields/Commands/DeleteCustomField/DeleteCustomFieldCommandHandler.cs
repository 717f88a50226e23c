/*
 * Deletes one custom field by id. It checks that the field exists, starts the deletion through the
 * system-event execution service, then calls Remove on the custom-field cache and reports success.
 * A missing id throws ObjectNotFoundException instead of returning a failure Result. The deletion
 * task is started but not awaited, so Handle's success does not depend on the delete finishing.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.CustomFields.Errors;
using Brivitro.Application.Features.SystemEvents.Services;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.CustomFields.Cache;
using Brivitro.Persistence.Features.CustomFields.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Application.Features.CustomFields.Commands.DeleteCustomField;

internal class DeleteCustomFieldCommandHandler : ICommandRequestHandler<DeleteCustomFieldCommand>
{
    IUnitOfWork unitOfWork;
    /// <summary>
    /// Used to open a fresh DI scope, so the deletion's services are resolved there rather than
    /// alongside the handler's own dependencies.
    /// </summary>
    IServiceProvider services;
    private readonly ICustomFieldsMemoryCache customFieldCache;

    /// <summary>
    /// Label passed to the execution service to name this deletion.
    /// </summary>
    private const string DELETE_CF_SYSTEM_EVENT_TRACKING_NAME = "CF delete";

    public DeleteCustomFieldCommandHandler(IUnitOfWork unitOfWork, IServiceProvider services, ICustomFieldsMemoryCache customFieldCache)
    {
        this.unitOfWork = unitOfWork;
        this.services = services;
        this.customFieldCache = customFieldCache;
    }

    public async Task<Result> Handle(DeleteCustomFieldCommand request, CancellationToken cancellationToken)
    {
        var customField = await unitOfWork.CustomFieldsRepository
            .GetCustomFieldById(request.CustomFieldId, cancellationToken);

        if (customField == null)
            throw new ObjectNotFoundException(CustomFieldErrors.cfNotExists.Description);

        // The returned task is not awaited, so Handle continues while the deletion runs.
        DeleteCustomFieldInBackground(customField);
        await Task.Delay(10);

        customFieldCache.Remove();

        return Result.Success();
    }

    private async Task DeleteCustomFieldInBackground(Brivitro.Repository.EntityFrameworkModel.Models.CustomFields customField)
    {
        // The using declaration keeps the scope, and both services resolved from it, alive until
        // the awaited Execute call completes.
        using var scope = services.CreateScope();
        var customFieldDeleteService = scope.ServiceProvider.GetRequiredService<ICustomFieldDeleteService>();
        var executionService = scope.ServiceProvider.GetRequiredService<ISystemEventExecutionService>();

        // CancellationToken.None means the request's token cannot stop the delete; the lambda
        // receives whatever token Execute supplies.
        await executionService.Execute((async cancellationToken =>
            await customFieldDeleteService.DeleteCustomField(customField, cancellationToken)), DELETE_CF_SYSTEM_EVENT_TRACKING_NAME, CancellationToken.None);
    }
}
