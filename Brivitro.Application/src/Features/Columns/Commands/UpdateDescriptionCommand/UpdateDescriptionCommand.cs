/*
 * Command that replaces the description of the column with the given id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.Features.Columns.Commands.UpdateDescriptionCommand;

public record UpdateDescriptionCommand(
    int Id,
    string Description)
    : ICommandRequest;
