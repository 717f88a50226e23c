/*
 * Command carrying a domain id and its new title.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.Domains.Commands.UpdateDomainTitle;

public record UpdateDomainTitleCommand(int Id, string Title) : ICommandRequest;
