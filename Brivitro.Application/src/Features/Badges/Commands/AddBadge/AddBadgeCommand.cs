/*
 * Carries the fields of a new badge definition through the mediator, and its handler returns a
 * Result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.CommonModels.Enums;
using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Features.Badges.Commands.AddBadge;

public record AddBadgeCommand(
    string Title,
    string Description,
    string IconType,
    ColorPaletteEnum.ColorPalette Color,
    bool IsDisplayedOnLink,
    bool IsDisplayedOnMenu) : ICommandRequest,
    IRequest<Result>;
