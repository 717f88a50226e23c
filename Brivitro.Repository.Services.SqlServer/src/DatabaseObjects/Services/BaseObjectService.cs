/*
 * Abstract base for object services that adds a linked-containers service and a feedback service
 * on top of the custom-fields service, and offers a helper that turns a null lookup result into a
 * not-found error. Subclasses supply the database context through the constructor, which passes it
 * to the base.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Services;

public abstract class BaseObjectService : ObjectCustomFieldsService, IObjectCustomFields
{
    protected readonly ILinkedContainersService linkedContainersService;
    protected readonly IObjectCollectionFeedbackService feedbackService;

    public BaseObjectService(RepositoryDbContext repositoryContext,
        ILinkedContainersService linkedContainersService,
        IObjectCollectionFeedbackService feedbackService) :
        base(repositoryContext)
    {
        this.linkedContainersService = linkedContainersService;
        this.feedbackService = feedbackService;
    }

    /// <summary>
    /// Throws ObjectNotFoundException only when objectValue is null, with the single-object type
    /// name and the id in the message. For example, a null result for id 42 gives "&lt;type
    /// name&gt; with provided ID (42) does not exist."
    /// </summary>
    protected void CheckIfObjectExists(object? objectValue, int id, SharedObjectTypeEnum.ObjectType objectType)
    {
        if (objectValue == null)
        {
            var objectTypeString = SharedObjectTypeEnum.TypeToStringForSingle(objectType)!;
            throw new ObjectNotFoundException($"{objectTypeString} with provided ID ({id}) does not exist.");
        }
    }
}
