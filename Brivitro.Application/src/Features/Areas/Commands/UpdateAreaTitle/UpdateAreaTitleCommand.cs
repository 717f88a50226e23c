/*
 * Carries an area id and its new title as a command request.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Areas.Commands.UpdateAreaTitle;

public record UpdateAreaTitleCommand(int Id, string Title) : ICommandRequest;
