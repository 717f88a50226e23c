/*
 * Adds the column mappings to relationship input, typed per request kind.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Relationships.DTO;

public abstract class BaseRelationshipWriteDTO<T> : BaseRelationshipDTO where T: RelationshipColumnCreateDTO
{
    public IEnumerable<T> Columns { get; set; }
}
