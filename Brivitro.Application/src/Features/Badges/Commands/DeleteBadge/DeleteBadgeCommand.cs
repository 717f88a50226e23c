/*
 * Names by id the single badge to remove, together with its links.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Badges.Commands.DeleteBadge;

public record DeleteBadgeCommand(int Id) : ICommandRequest;
