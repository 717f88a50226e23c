/*
 * Carries the two payloads for updating a custom data quality instance, the instance fields and
 * the rule fields, each set once through init accessors.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityCustomInstance;

public sealed class UpdateDataQualityCustomInstanceCommand : ICommandRequest
{
	public DataQualityCustomInstanceUpdate DataQualityCustomInstanceUpdate { get; init; }
	public DataQualityUpdateCustomRule DataQualityUpdateCustomRule { get; init; }
}
