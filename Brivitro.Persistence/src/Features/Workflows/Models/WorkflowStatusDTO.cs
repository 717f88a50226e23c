/*
 * Plain carrier for a workflow status's id, name, description, color and flags, with no logic.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Persistence.Features.Workflows.Models
{
    public class WorkflowStatusDTO
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public string? Color { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from false, unlike Published.
        /// </summary>
        public bool? Disabled { get; set; }
        public bool Published { get; set; }
    }

}
