/*
 * Carries the input for creating a data quality rule instance and yields an int result through the
 * mediator command pipeline. Every property is required, so each must be set when the object is
 * created, though the nullable ones may be set to null.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Common.Enums;
using MediatR;

namespace Brivitro.Application.Features.DataQuality.Instances.Commands.CreateDataQualityInstance;

public sealed class CreateDataQualityInstanceCommand : ICommandRequest<int>
{
    public required string DatabaseType { get; init; }
    public required int TableId { get; init; }
    public required int DatabaseId { get; init; }
    public required int RuleId { get; init; }
    public required IReadOnlyList<RuleInstanceParameter> Parameters { get; init; }
    /// <summary>
    /// Required but nullable: callers must name Filter explicitly, even when they pass null for no
    /// filter.
    /// </summary>
    public required string? Filter { get; init; }
    public required bool Enabled { get; init; }
    public required DataQualitySeverity Severity { get; init; }
    public required string? Description { get; init; }
    public required int ObjectId { get; init; }
    public required string ObjectType { get; init; }
    public required int? FailedRowsLimit { get; init; }
    public required bool SaveFailedRows { get; init; }
    /// <summary>
    /// These three nullable settings describe which columns of failed rows are kept and how they
    /// are sorted.
    /// </summary>
    public required FailedRowDataFields? FailedRowsColumnsIds { get; init; }
    public required FailedRowDataFields? FailedRowsColumnsAdditional { get; init; }
    public required FailedRowSortFields? OrderByColumns { get; init; }
    public required bool NullIsError { get; init; }
}
