/*
 * Query result for a group of links: object type, subtype, count, sort order, list name, optional
 * icon and object id, an IsChild flag and a nullable importance flag; it implements IObjectType.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class LinkQueryModel : IObjectType
    {
        public bool? IsImportant { get; set; }
        public bool IsChild { get; set; }
        public string ObjectType { get; set; }
        public string SubType { get; set; }
        public int Count { get; set; }
        public int? IconId { get; set; }
        public string ListName { get; set; }
        public int? ObjectId { get; set; }
        public int Sort { get; set; }
    }
}
