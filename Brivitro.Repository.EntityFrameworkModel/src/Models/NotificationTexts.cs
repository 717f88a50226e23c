/*
 * Entity naming one notification text within a group, with the integer key that notifications
 * point to.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class NotificationTexts
    {
        public string NotificationGroup { get; set; }
        public string NotificationTextName { get; set; }
        public int NotificationTextId { get; set; }
    }
}
