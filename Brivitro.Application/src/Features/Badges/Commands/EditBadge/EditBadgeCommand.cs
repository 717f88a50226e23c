/*
 * Carries every editable field of a badge, keyed by Id. The handler overwrites all of them, so
 * callers send current values for fields they keep.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.CommonModels.Enums;
using Brivitro.Persistence.Common.Models;
using MediatR;

namespace Brivitro.Application.Features.Badges.Commands.EditBadge;

public record EditBadgeCommand(
	int Id,
	string Title,
	ColorPaletteEnum.ColorPalette Color,
	string Description,
	string IconType,
	bool IsDisplayedOnLink,
	bool IsDisplayedOnMenu)
	: ICommandRequest, IRequest<Result>;
