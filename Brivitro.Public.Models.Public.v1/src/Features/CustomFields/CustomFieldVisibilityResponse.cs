/*
 * Holds one optional flag for each kind of catalogued object, among them tables, procedures,
 * columns, relations, keys, triggers, parameters, documentation, terms, lookups, reports, domains,
 * areas and column lineage.
 */
namespace Brivitro.Public.Models.Public.v1.Features.CustomFields;

public sealed class CustomFieldVisibilityResponse
{
    /// <summary>
    /// Every flag is a nullable bool, so each can be true, false or null independently of the
    /// others.
    /// </summary>
    public bool? TableVisibility { get; init; }

    public bool? ProcedureVisibility { get; init; }

    public bool? ColumnVisibility { get; init; }

    public bool? RelationVisibility { get; init; }

    public bool? KeyVisibility { get; init; }

    public bool? TriggerVisibility { get; init; }

    public bool? ParameterVisibility { get; init; }

    public bool? DocumentationVisibility { get; init; }

    public bool? TermVisibility { get; init; }

    public bool? LookupVisibility { get; init; }

    public bool? LookupValueVisibility { get; init; }

    public bool? ReportVisibility { get; init; }

    public bool? DomainVisibility { get; init; }

    public bool? AreaVisibility { get; init; }

    public bool? ColumnLineageVisibility { get; init; }
}
