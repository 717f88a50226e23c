/*
 * Pairs an asset id with a user id that may be null.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings
{
    public class UserAssetQueryModel
    {
        public int? UserId { get; set; }
        public int AssetId { get; set; }
    }
}
