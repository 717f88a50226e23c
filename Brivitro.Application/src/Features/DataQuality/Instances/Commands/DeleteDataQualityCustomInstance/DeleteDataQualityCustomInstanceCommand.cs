/*
 * Names the custom data quality instance to delete; InstanceId is bound from the route.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityCustomInstance;

public sealed class DeleteDataQualityCustomInstanceCommand : ICommandRequest
{
    [FromRoute] public required int InstanceId { get; init; }
}
