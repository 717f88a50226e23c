/*
 * Static checks on incoming feedback and comment data that throw BrivitroInvalidValueException
 * before anything is written.
 */
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.SharedExceptions;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Validation;

public static class FeedbackDataValidationService
{
    public static void ValidateFeedbackRating(BaseFeedbackWriteDTO data)
    {
        switch (data.Type)
        {
            // Only Rating feedback is checked: a null, zero, negative or above-five value throws.
            // For example, 0 or 6 fails and 3 passes.
            case FeedbackTypeEnum.FeedbackType.Rating
                when data.Rating is null or <= 0 or > 5:
            {
                throw new BrivitroInvalidValueException("Please rate this asset by choosing the number of stars (1-5)");
            }
        }
    }

    public static void ValidateFeedbackMessage(BaseFeedbackWriteDTO data)
    {
        switch (data.Type)
        {
            // Any type other than Rating needs a comment with visible text, so "   " trims to
            // empty and throws, while a rating may have no comment.
            case not FeedbackTypeEnum.FeedbackType.Rating when string.IsNullOrEmpty(data.Comment?.Trim()):
                throw new BrivitroInvalidValueException("Comment can not be empty");
        }
    }

    public static void ValidateFeedbackCommentData(FeedbackCommentCreateDTO data)
    {
        // Applies the same trimmed non-empty rule to comments added to existing feedback, whatever
        // the feedback's type.
        if (string.IsNullOrEmpty(data.Comment?.Trim()))
        {
            throw new BrivitroInvalidValueException("Comment can not be empty");
        }
    }
}
