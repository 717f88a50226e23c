/*
 * Entity logging one event in a session: object by id and type, section, event date, duration
 * stored as a string, URL and status, plus a creation date. SessionId and the Session navigation
 * link it to its session.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class PortalActivityLogs
    {
        public int PortalActivityLogId { get; set; }
        public DateTime CreationDate { get; set; }
        public Sessions Session { get; set; }
        public int SessionId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string Section { get; set; }
        public DateTime EventDate { get; set; }
        public string EventDuration { get; set; }
        public string EventUrl { get; set; }
        public string Status { get; set; }
    }
}
