/*
 * Entity for a code sent to an email address, with an expiry time and a nullable use time, so a
 * code can be stored before it has one.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class LoginAccessCodes
    {
        public int LoginAccessCodeId { get; set; }
        public DateTime ExpiresAt { get; set; }
        public string Email { get; set; }
        public string Code { get; set; }
        public DateTime? UsedAt { get; set; }
    }
}
