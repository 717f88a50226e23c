/*
 * Carries a column Id and its new Title as a mediator command request.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;

using MediatR;

namespace Brivitro.Application.Features.Columns.Commands.UpdateTitleCommand;

public record UpdateColumnTitleCommand(int Id, string Title) : ICommandRequest;
