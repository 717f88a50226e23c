/*
 * Turns a feedback create request into a new Feedback entity for the given user, storing the type
 * as its upper-case string and deriving the initial resolved state.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using System;

namespace Brivitro.Repository.Services.Features.Feedback.Tools;

public static class FeedbackMapper
{
	public static Repository.EntityFrameworkModel.Models.Feedback MapFeedback(FeedbackCreateDTO input, int userId)
		=> new Repository.EntityFrameworkModel.Models.Feedback
		{
			Rating = input.Rating,
			Type = FeedbackTypeEnum.TypeToString(input.Type),
			UserId = userId,
			Comment = input.Comment,
			Resolved = GetResolvedValue(input.Type, input.RequiresAction)
		};

	/// <summary>
	/// Warnings always start unresolved (false), and comments do so only when RequiresAction is
	/// set; every other case gets null. E.g. Rating with RequiresAction true gives null.
	/// </summary>
	private static bool? GetResolvedValue(FeedbackTypeEnum.FeedbackType enumValue, bool requiresAction)
	{
		if (enumValue == FeedbackTypeEnum.FeedbackType.Comment && requiresAction)
			return false;
		if (enumValue == FeedbackTypeEnum.FeedbackType.Warning)
			return false;
		return null;
	}
}
