/*
 * Command asking to delete one area, identified by its id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Areas.Commands.DeleteArea;

public record DeleteAreaCommand(int AreaId) : ICommandRequest;
