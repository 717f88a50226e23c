/*
 * Names the non-custom data quality instance to delete; InstanceId is bound from the route.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.DeleteDataQualityInstance;

public sealed class DeleteDataQualityInstanceCommand : ICommandRequest
{
    [FromRoute] public required int InstanceId { get; init; }
}
