/*
 * Holds the error code and message pairs used by custom field validation and handlers.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.CustomFields.Errors
{
    public static class CustomFieldErrors
    {
        public static readonly ApplicationError cfNotTypeUser = new ApplicationError("CF_NOT_TYPE_USER", "Custom Field is not of type User");
        /// <summary>
        /// Uses the generic NOT_FOUND code. The update handler puts its description into
        /// ObjectNotFoundException.
        /// </summary>
        public static readonly ApplicationError cfNotExists = new ApplicationError("NOT_FOUND", "Custom Field not exists");
        /// <summary>
        /// The message hard-codes the limit of 100, so it has to follow any change to that limit.
        /// </summary>
        public static readonly ApplicationError tooManyCFs = new ApplicationError("CF_REACH_LIMIT", "You have reached the limit of 100 Custom Fields");
        /// <summary>
        /// The update validator attaches this code and message when another field already owns the
        /// title.
        /// </summary>
        public static readonly ApplicationError titleExists = new ApplicationError("CF_TITLE_EXISTS", "Custom Field title must be unique");
        public static readonly ApplicationError format = new ApplicationError("CF_WRONG_FORMAT", "Custom Field format is invalid");
        public static readonly ApplicationError forbiddenTitle = new ApplicationError("CF_TITLE_FORBIDDEN", "The custom field can't have this name. Please enter a different value.");
        /// <summary>
        /// Likewise states the 250-character maximum in its text.
        /// </summary>
        public static readonly ApplicationError titleTooLong = new ApplicationError("CF_TITLE_TOO_LONG", "The custom field title is too long (max 250 characters)");
        public static readonly ApplicationError unknown = new ApplicationError("CF_UNKNOWN", "Something went wrong while adding Custom Fields");
    }
}
