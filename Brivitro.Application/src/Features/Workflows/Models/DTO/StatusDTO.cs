/*
 * One workflow status with display text, colours, Sort position and Published flag, plus
 * AssigneesRules and AvailabilityRules lists whose entries can be null in the default template.
 */
namespace Brivitro.Application.Features.Workflows.Models.DTO;

public class StatusDTO
{
    public int StatusId { get; init; }
    public int WorkflowId { get; init; }
    public string Name { get; init; }
    public string CtaText { get; init; }
    public string Description { get; init; }
    public string ColorName { get; init; }
    public string ColorLightTheme { get; init; }
    public int Sort { get; init; }
    public bool Published { get; init; }
    public IEnumerable<StatusRulesDTO> AssigneesRules { get; init; }
    public IEnumerable<StatusRulesDTO> AvailabilityRules { get; init; }
}
