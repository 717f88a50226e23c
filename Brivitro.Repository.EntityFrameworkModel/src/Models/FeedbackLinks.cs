/*
 * Attaches one feedback item to one object named by ObjectType and ObjectId.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class FeedbackLinks
    {
        public Feedback Feedback { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public int FeedbackId { get; set; }
    }
}
