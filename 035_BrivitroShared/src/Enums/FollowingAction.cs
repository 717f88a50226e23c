namespace Brivitro.Shared.Enums
{
    public enum FollowingAction
    {
        NewComment,
        NewWarning,
        NewRating,
        NewCommentSubcomment,
        NewWarningSubcomment,
        NewRatingSubcomment,
        ModifyResolved,
        EditedComment,
        EditedWarning,
        EditedRating,
        EditedCommentSubcomment,
        EditedWarningSubcomment,
        EditedRatingSubcomment,
        /// <summary>
        /// Kept last. New members belong before it, and that changes its implicit value.
        /// </summary>
        NotSupported
    }
}
