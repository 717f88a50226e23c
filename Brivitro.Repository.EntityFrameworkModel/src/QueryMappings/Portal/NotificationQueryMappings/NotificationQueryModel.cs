/*
 * Holds one notification row: its id, group, text, show flag, notified user and last modification
 * date, with object and initiator ids that may be null.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.NotificationQueryMappings
{
    public class NotificationQueryModel
    {
        public int NotificationId { get; set; }
        public string ObjectType { get; set; }
        public DateTime LastModificationDate { get; set; }
        public int? ObjectId { get; set; }
        public string NotificationGroup { get; set; }
        public int? InitiatorUserId { get; set; }
        public int NotifiedUserId { get; set; }
        public string Text { get; set; }
        public bool Show { get; set; }
    }
}
