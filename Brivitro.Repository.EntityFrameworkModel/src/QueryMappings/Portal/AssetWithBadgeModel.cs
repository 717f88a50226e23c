/*
 * Extends BaseAssetModel with the fields of one badge link: its link, badge and user ids, comment
 * and last modification date.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal
{
    public class AssetWithBadgeModel : BaseAssetModel
    {
        public int BadgeLinkId { get; set; }
        public string BadgeComment { get; set; }
        public int BadgeUserId { get; set; }
        public DateTime BadgeLastModificationDate { get; set; }
        public int BadgeId { get; set; }
    }
}
