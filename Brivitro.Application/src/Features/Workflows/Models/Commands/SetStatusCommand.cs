/*
 * Defines the input and output for setting one workflow status on a batch of objects. The command
 * carries the object type, an optional subtype, the target status id and the object ids. Data
 * annotations require a type, a status id of at least 1 and at least one object id.
 * GetValidObjectType turns the type string into an enum value and rejects types without workflow
 * support. The response holds the target status as a DTO and sorts each processed object id into a
 * success or a failure list.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Workflows.Builders;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using MediatR;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Workflows.Models.Commands;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public class SetStatusCommand
{
    [Required]
    public string ObjectType { get; init; }
    public string ObjectSubtype { get; init; }
    [Range(1, int.MaxValue)]
    public int StatusId { get; init; }
    [Required]
    [MinLength(1)]
    public IEnumerable<int> ObjectIds { get; init; }

    /// <summary>
    /// Resolves ObjectType and throws BrivitroArgumentException when that type has no workflow
    /// support.
    /// </summary>
    public SharedObjectTypeEnum.ObjectType GetValidObjectType()
    {
        var objectType = ObjectTypeHandler.GetByStringObjectType(ObjectType, true);
        // A type that resolves but has HasWorkflow false is rejected, not returned.
        if (!objectType.HasWorkflow)
            throw new BrivitroArgumentException($"The object type '{ObjectType}' does not support the workflow functionality.");

        return objectType.ObjectType;
    }
}

public class SetStatusCommandResponse
{
    public WorkflowStatusDTO Status { get; init; }
    /// <summary>
    /// Both lists start empty and have private setters, so callers fill them only through
    /// AddSuccess and AddFail. Neither method checks for duplicate ids.
    /// </summary>
    public List<int> SuccessObjectIds { get; private set; } = [];
    public List<int> FailedObjectIds { get; private set; } = [];

    /// <summary>
    /// The status DTO is built once, here, from the entity passed in.
    /// </summary>
    public SetStatusCommandResponse(WorkflowStatuses workflowStatus)
    {
        Status = WorkflowStatusDTOBuilder.Build(workflowStatus);
    }
    public void AddSuccess(int objectId)
    {
        SuccessObjectIds.Add(objectId);
    }
    public void AddFail(int objectId)
    {
        FailedObjectIds.Add(objectId);
    }
}
