/*
 * Holds the presentation data for a database procedure: the base object fields plus language,
 * category, script, parameters, permissions, glossary entries and badge definitions. Every member
 * is a nullable settable property, so any part may be absent. It also implements
 * IGlossaryMappingEntityDTO, so it can be passed wherever that interface is expected.
 */
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO
{
    public class ProcedureEntityDTO : BaseObjectDTO, IGlossaryMappingEntityDTO
    {
        public string? Language { get; set; }
        public string? Category { get; set; }
        public ScriptDTO? Script { get; set; }
        public ParameterDTO[]? Parameters { get; set; }
        public CollectionPermissionDTO? Permissions { get; set; }
        public IEnumerable<GlossaryEntryDTO>? GlossaryEntries { get; set; }

        public BadgeDefinitionsContainer? BadgeDefinitions { get; set; }
    }
}
