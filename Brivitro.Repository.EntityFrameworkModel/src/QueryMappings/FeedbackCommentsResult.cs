/*
 * Query row for one comment on a feedback item. It holds the comment text and timestamps, the
 * commenter's login, name and nullable user id, and an action label.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public class FeedbackCommentsResult
    {
        public int FeedbackId { get; set; }
        public string Comment { get; set; }
        public int CommentId { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string Login { get; set; }
        public int? UserId { get; set; }
        public string Name { get; set; }
        public string Action { get; set; }
    }
}
