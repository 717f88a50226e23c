/*
 * Pairs a column with a glossary entry. The constructor creates an empty ColumnDTO, so Column is
 * not null after construction while Term starts null.
 */
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;

namespace Brivitro.Repository.Services.Features.Profiling.DTO;

public class LinkedColumnContainer
{
    public LinkedColumnContainer()
    {
        Column = new();
    }

    public ColumnDTO Column { get; set; }
    public GlossaryEntryDTO Term { get; set; }
}
