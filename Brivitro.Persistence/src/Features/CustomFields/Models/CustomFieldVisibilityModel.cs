/*
 * Holds init-only flags naming which object kinds a custom field is visible for, from tables,
 * procedures and columns to reports, domains and column lineage.
 */
namespace Brivitro.Persistence.Features.CustomFields.Models;

public class CustomFieldVisibilityModel
{
    /// <summary>
    /// There are fifteen flags in all, and any flag not set in an initializer or the incoming data
    /// stays false.
    /// </summary>
    public bool TableVisibility { get; init; }

    public bool ProcedureVisibility { get; init; }

    public bool ColumnVisibility { get; init; }

    public bool RelationVisibility { get; init; }

    public bool KeyVisibility { get; init; }

    public bool TriggerVisibility { get; init; }

    public bool ParameterVisibility { get; init; }

    public bool AreaVisibility { get; init; }

    public bool DocumentationVisibility { get; init; }

    public bool TermVisibility { get; init; }

    public bool LookupVisibility { get; init; }

    public bool LookupValueVisibility { get; init; }

    public bool ReportVisibility { get; init; }

    public bool DomainVisibility { get; init; }

    public bool ColumnLineageVisibility { get; init; }
}
