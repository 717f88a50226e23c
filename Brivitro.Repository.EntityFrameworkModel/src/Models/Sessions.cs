/*
 * Entity for a login session: product and version, status, login, optional user id,
 * authentication, IP and user agent, source id, a role actions string, and audit fields. UserId is
 * nullable, so a session can hold a login with no user key; its SessionId is what
 * PortalActivityLogs points to.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Sessions
    {
        public string Product { get; set; }
        public string Status { get; set; }
        public string Login { get; set; }
        public int? UserId { get; set; }
        public DateTime Datetime { get; set; }
        public string Authentication { get; set; }
        public string ProductVersion { get; set; }
        public string Ip { get; set; }
        public string UserAgent { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int SourceId { get; set; }
        public string RoleActions { get; set; }
        public int SessionId { get; set; }
    }
}
