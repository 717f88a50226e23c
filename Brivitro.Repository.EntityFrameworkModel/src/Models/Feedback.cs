/*
 * One piece of user feedback: Type, Comment, optional Rating and a nullable Resolved state, from
 * the user in UserId, who is a Licenses row. It can be linked to objects through FeedbackLinks and
 * answered through FeedbackComments, both starting empty. UserId is nullable, so feedback can
 * exist with no user.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Feedback : IFeedback
    {
        public string Type { get; set; }
        public int FeedbackId { get; set; }
        public string Comment { get; set; }
        public int? UserId { get; set; }
        public virtual ICollection<FeedbackLinks> FeedbackLinks { get; set; } = new List<FeedbackLinks>();
        public int? Rating { get; set; }
        public bool? Resolved { get; set; }
        public Licenses User { get; set; }
        public DateTime LastModificationDate { get; set; }
        public virtual ICollection<FeedbackComments> FeedbackComments { get; set; } = new List<FeedbackComments>();
        public DateTime CreationDate { get; set; }
    }
}
