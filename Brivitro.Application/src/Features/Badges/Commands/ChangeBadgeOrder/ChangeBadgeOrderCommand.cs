/*
 * Maps each badge id to its new sort position, which the validator requires to be zero-based and
 * gap-free.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Badges.Commands.ChangeBadgeOrder;

public record ChangeBadgeOrderCommand(Dictionary<int, int> BadgeOrderMap) : ICommandRequest;
