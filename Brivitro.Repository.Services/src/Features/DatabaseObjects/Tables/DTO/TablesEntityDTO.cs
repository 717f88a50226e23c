/*
 * The transport shape for a table: the base object data plus location, AI description, glossary
 * entries, columns, keys, statistics, permissions, script, two URLs and badge definitions. It
 * implements IGlossaryMappingEntityDTO, so code that works with glossary mappings can handle it
 * through that interface.
 */
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Persistence.Features.Badges.Models;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO
{
    public class TablesEntityDTO: BaseObjectDTO, IGlossaryMappingEntityDTO
    {
        public string Location { get; set; }
        public DescriptionAiDTO DescriptionAi { get; set; }
        /// <summary>
        /// Virtual, so a derived DTO can override how its glossary entries are exposed.
        /// </summary>
        public virtual IEnumerable<GlossaryEntryDTO> GlossaryEntries { get; set; }
        public IEnumerable<ColumnDTO> Columns { get; set; }
        public IEnumerable<KeyDTO> Keys { get; set; }
        public TableStatsContainerDTO TableStatsContainer { get; set; }
        public CollectionPermissionDTO Permissions { get; set; }
        public ScriptDTO Script { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
    }
}
