/*
 * Carries a report to callers: the shared object fields from BaseObjectDTO plus links, location,
 * permissions, badges and glossary entries, mostly filled by ReportDTOBuilder.
 */
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;

namespace Brivitro.Repository.Services.Features.ReportingObjects.DTO
{
    public class ReportDTO : BaseObjectDTO, IGlossaryMappingEntityDTO
    {
        public virtual System.Collections.Generic.IEnumerable<GlossaryEntryDTO> GlossaryEntries { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// Stays null unless SetPermissions found a non-empty action list for the report.
        /// </summary>
        public CollectionPermissionDTO Permissions { get; set; }
        public Persistence.Features.Badges.Models.BadgeDefinitionsContainer BadgeDefinitions { get; set; }
    }
}
