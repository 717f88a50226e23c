/*
 * Linked-asset row for an area link that implements IBaseLinkedAsset and adds a title, a type and
 * a nullable area id.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    public class AreaLinksQueryModel : IBaseLinkedAsset
    {
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public bool IsContextContainer { get; set; }
        public bool? IsImportant { get; set; }
        public bool? IsChildImportant { get; set; }
        public string Title { get; set; }
        public int? AreaId { get; set; }
        public string Type { get; set; }
    }
}
