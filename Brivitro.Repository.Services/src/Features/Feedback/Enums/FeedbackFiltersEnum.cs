/*
 * Nests the feedback filter kinds, Text as 0 and Type as 1.
 */
namespace Brivitro.Repository.Services.Features.Feedback.Enums;

public static class FeedbackFiltersEnum
{
    public enum FeedbackFilters
    {
        Text = 0,
        Type = 1,
    }
}
