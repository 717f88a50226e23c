/*
 * Carries the route-bound id of the instance to enable for a custom data quality instance enable
 * command.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.EnableDataQualityCustomInstance
{
    public sealed class EnableDataQualityCustomInstanceCommand : ICommandRequest
    {
        [FromRoute]
        public int InstanceId { get; init; }
    }
}
