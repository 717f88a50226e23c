/*
 * Per user and login date, the number of desktop and web sessions, with LoginDateId holding an
 * integer key alongside the LoginDate value.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DwhUserSessionsV
    {
        public int DesktopSessions { get; set; }
        public int WebSessions { get; set; }
        public DateTime LoginDate { get; set; }
        public int LoginDateId { get; set; }
        public string UserLogin { get; set; }
    }
}
