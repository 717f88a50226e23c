/*
 * Describes the requested new state of one data quality instance: rule parameter values, filter,
 * enablement, severity and failed-row capture settings. Validation checks the id, the parameters
 * against the instance's rule, and the id columns when SaveFailedRows is set.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Common.Enums;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.UpdateDataQualityInstance;

public sealed class UpdateDataQualityInstanceCommand: ICommandRequest
{
	public int InstanceId { get; init; }
	public IReadOnlyList<RuleInstanceParameter> Parameters { get; init; }
	public string Filter { get; init; }
	public bool Enabled { get; init; }
	public DataQualitySeverity Severity { get; init; }
	public string Description { get; init; }
	public int? FailedRowsLimit { get; init; }
	public bool SaveFailedRows { get; init; }
	public FailedRowDataFields FailedRowsColumnsIds { get; init; }
	public FailedRowDataFields FailedRowsColumnsAdditional { get; init; }
	public FailedRowSortFields OrderByColumns { get; init; }
	public bool NullIsError { get; init; }
}
