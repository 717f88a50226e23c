namespace Brivitro.Shared.Enums
{
    public enum FollowingAction
    {
        ObjectCommentAdd,
        ObjectWarningAdd,
        ObjectRatingAdd,
        SubcommentCommentAdd,
        SubcommentWarningAdd,
        SubcommentRatingAdd,
        ModifyResolved,
        /// <summary>
        /// The resolved state was changed (the name the feedback update uses); same value as ModifyResolved.
        /// </summary>
        Stopped = ModifyResolved,
        ObjectCommentEdit,
        ObjectWarningEdit,
        ObjectRatingEdit,
        SubcommentCommentEdit,
        SubcommentWarningEdit,
        SubcommentRatingEdit,
        /// <summary>
        /// Kept last. New members belong before it, and that changes its implicit value.
        /// </summary>
        NoAction
    }
}
