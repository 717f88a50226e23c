using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Badges.Dtos;
using Brivitro.CommonModels.Enums;
using Brivitro.Persistence.Common.Models;
using JetBrains.Annotations;
using MediatR;

namespace Brivitro.Application.Features.Badges.Commands.EditLink;

// ReSharper disable InconsistentNaming

/// <summary>
/// EditLink command
/// </summary>
public record EditLinkCommand(int BadgeLinkId, string Comment)
	: ICommandRequest, IRequest<Result>;
