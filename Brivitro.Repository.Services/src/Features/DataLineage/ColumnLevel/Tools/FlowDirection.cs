/*
 * Defines two lineage directions, Inflow and Outflow, for the column-level tools.
 */
namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Tools;
public enum FlowDirection
{
    Inflow,
    Outflow,
}
