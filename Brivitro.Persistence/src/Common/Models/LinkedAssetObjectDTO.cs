/*
 * Flat data carrier for a linked object. It holds the object's id, icon id, display name and
 * description, with type, subtype, source and status as ValueNameDTO pairs, plus workflow status
 * and badge definitions.
 */
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.Workflows.Models;

namespace Brivitro.Persistence.Common.Models
{
    public class LinkedAssetObjectDTO
    {
        public int Id { get; set; }
        public int IconId { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public ValueNameDTO Type { get; set; }
        public ValueNameDTO SubType { get; set; }
        public ValueNameDTO Source { get; set; }
        public ValueNameDTO Status { get; set; }
        public WorkflowStatusDTO WorkflowStatus { get; set; }
        public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
    }
}
