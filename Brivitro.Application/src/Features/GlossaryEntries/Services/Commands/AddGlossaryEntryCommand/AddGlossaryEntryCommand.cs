/*
 * Carries the data for creating one glossary entry through the mediator pipeline. Its handler
 * turns it into a stored term and returns the new term's id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Commands.AddGlossaryEntryCommand;

public sealed record AddGlossaryEntryCommand : ICommandRequest<int>
{
    public string Title { get; init; }
    public int? ParentId { get; init; }
    public int GlossaryId { get; init; }
    public int TypeId { get; init; }
    public int WorkflowStatusId { get; init; }
    public string Description { get; init; }
    /// <summary>
    /// Starts as an empty dictionary, so a request that omits custom fields gives an empty
    /// collection rather than null.
    /// </summary>
    public Dictionary<string, string> CustomFields { get; init; } = new();
}
