/*
 * Holds one asset with its workflow data: asset, container and workflow ids, name, type, subtype,
 * plain description, optional icon and last status change date.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings
{
    public class AssetInStatusQueryModel
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string Type { get; set; }
        public string DescriptionPlain { get; set; }
        public DateTime LastStatusModificationDate { get; set; }
        public int ContainerId { get; set; }
        public int WorkflowId { get; set; }
        public int? IconId { get; set; }
        public string Subtype { get; set; }
    }
}
