/*
 * Records a notification group that one user, given by UserId, has turned off.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UserNotificationsConfiguration
    {
        public int UserId { get; set; }
        public string DisabledNotificationGroup { get; set; }
    }
}
