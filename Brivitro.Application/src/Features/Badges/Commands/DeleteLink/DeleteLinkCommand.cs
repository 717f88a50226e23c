/*
 * Carries the id of the badge link to delete, as a command that yields a Result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Features.Badges.Commands.DeleteLink;
public record DeleteLinkCommand(int BadgeLinkId) : ICommandRequest, IRequest<Result>;
