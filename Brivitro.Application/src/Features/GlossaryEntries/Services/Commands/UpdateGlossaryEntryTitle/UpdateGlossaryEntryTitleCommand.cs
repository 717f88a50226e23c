/*
 * Asks for the title of the glossary entry with the given id to be set. No value is returned.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Features.GlossaryEntries.Services.Commands.UpdateGlossaryEntryTitle;

public record UpdateGlossaryEntryTitleCommand(
    int Id,
    string Title) : ICommandRequest;
