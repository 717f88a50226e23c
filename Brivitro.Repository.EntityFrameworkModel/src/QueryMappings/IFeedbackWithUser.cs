/*
 * Extends IFeedback with the feedback id, its creation date and the login.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings
{
    public interface IFeedbackWithUser : IFeedback
    {
        int FeedbackId { get; set; }
        DateTime CreationDate { get; set; }
        /// <summary>
        /// Type repeats the signature of IFeedback.Type, so one public property implements both.
        /// </summary>
        string Type { get; set; }
        string Login { get; set; }
    }
}
