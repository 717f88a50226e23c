/*
 * Linked-asset row that implements IBaseLinkedAsset and adds the nullable ids of the domain link
 * or area link it comes from, plus a term subtype.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings
{
    public class BaseLinkedAssetQueryModel : IBaseLinkedAsset
    {
        public int ObjectId { get; set; }
        public bool IsContextContainer { get; set; }
        public bool? IsChildImportant { get; set; }
        public bool? IsImportant { get; set; }
        public int? DomainLinkId { get; set; }
        public int? AreaLinkId { get; set; }
        public string ObjectType { get; set; }
        public string TermSubtype { get; set; }
    }
}
