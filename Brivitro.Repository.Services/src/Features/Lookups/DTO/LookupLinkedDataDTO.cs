/*
 * Groups, for one lookup id, the columns and glossary entries linked to it; all three values are
 * fixed by the constructor.
 */
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Lookups.DTO
{
    public class LookupLinkedDataDTO
    {
        public int LookupId { get; private set; }

        public IEnumerable<ColumnDTO> LinkedColumns { get; private set; }

        public IEnumerable<GlossaryEntryDTO> LinkedGlossaryEntries { get; private set; }

        /// <summary>
        /// Both sequences are stored as passed, with no copy and no null check.
        /// </summary>
        public LookupLinkedDataDTO(int lookupId, IEnumerable<ColumnDTO> linkedColumns, IEnumerable<GlossaryEntryDTO> linkedGlossaryEntries)
        {
            LookupId = lookupId;
            LinkedColumns = linkedColumns;
            LinkedGlossaryEntries = linkedGlossaryEntries;
        }
    }
}
