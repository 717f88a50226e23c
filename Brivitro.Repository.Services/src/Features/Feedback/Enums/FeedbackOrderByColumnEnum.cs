/*
 * Lists feedback sort keys: CreationDate as 0 and LastActivityDate as 1.
 */
namespace Brivitro.Repository.Services.Features.Feedback.Enums;

public enum FeedbackOrderByColumnEnum
{
    CreationDate = 0,
    LastActivityDate = 1,
}
