/*
 * A reply or action on one feedback item by one user, with its Action string and timestamps;
 * unlike on Feedback, UserId here is required, so every comment has an author.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class FeedbackComments
    {
        public int FeedbackId { get; set; }
        public string Comment { get; set; }
        public Feedback Feedback { get; set; }
        public Licenses User { get; set; }
        public string Action { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public int UserId { get; set; }
        public int CommentId { get; set; }
    }
}
