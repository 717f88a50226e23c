/*
 * Entity for a system event: event name, status, duration as an integer, an error message, and who
 * created and last modified it.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class SystemEvents
    {
        public string ErrorMessage { get; set; }
        public int Duration { get; set; }
        public string ModifiedBy { get; set; }
        public int SystemEventId { get; set; }
        public string Event { get; set; }
        public string Status { get; set; }
        public string CreatedBy { get; set; }
    }
}
