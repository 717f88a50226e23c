/*
 * Command carrying the id of the domain to delete.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Domains.Commands.DeleteDomain;

public record DeleteDomainCommand(int DomainId) : ICommandRequest;
