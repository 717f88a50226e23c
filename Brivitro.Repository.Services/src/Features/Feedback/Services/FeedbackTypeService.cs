/*
 * Builds value and display-name pairs for feedback types. The string overload parses its raw
 * input, so lower-case input throws even though the value it returns is upper-cased. The enum
 * overload converts to the upper-case string first.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.Feedback.Enums;

namespace Brivitro.Repository.Services.Features.Feedback.Services;

public class FeedbackTypeService
{
	public ValueNameDTO GetType(string feedbackType)
	{
		return new ValueNameDTO
		{
			Value = feedbackType.ToUpper(),
			DisplayName = FeedbackTypeEnum.TypeToDisplayName(FeedbackTypeEnum.StringToType(feedbackType))
		};
	}

	public ValueNameDTO GetType(FeedbackTypeEnum.FeedbackType feedbackType)
	{
		var typeString = FeedbackTypeEnum.TypeToString(feedbackType);
		return GetType(typeString);
	}
}
