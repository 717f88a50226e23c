/*
 * Carries what a new badge link is made from: the target object and its type, the badge, and a
 * comment.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Badges.Commands.AddLink;

public record AddLinkCommand(int ObjectId, string ObjectType, int BadgeId, string Comment)
    : ICommandRequest<AddLinkCommandResponse>;
