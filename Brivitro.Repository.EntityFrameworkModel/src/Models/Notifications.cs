/*
 * Entity for a notification to one user: an optional initiating user, an optional object by id and
 * type, a show flag, whether it came from the API, and the text it uses through NotificationTextId
 * and its navigation.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Notifications
    {
        public int NotificationId { get; set; }
        public int NotifiedUserId { get; set; }
        public bool Show { get; set; }
        public int? InitiatorUserId { get; set; }
        public int? ObjectId { get; set; }
        public string ObjectType { get; set; }
        public int NotificationTextId { get; set; }
        public bool FromApi { get; set; }
        public DateTime LastModificationDate { get; set; }
        public NotificationTexts NotificationText { get; set; }
    }
}
