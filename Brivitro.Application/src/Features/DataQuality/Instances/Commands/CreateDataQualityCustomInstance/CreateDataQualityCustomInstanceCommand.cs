/*
 * Mediator command carrying both a custom instance and a custom rule definition, whose handler
 * returns an int result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityCustomInstance;

public sealed class CreateDataQualityCustomInstanceCommand : ICommandRequest<int>
{
    public DataQualityCreateCustomInstance DataQualityCreateCustomInstance { get; init; } = null!;
    public DataQualityCreateCustomRule DataQualityCreateCustomRule { get; init; } = null!;
}
