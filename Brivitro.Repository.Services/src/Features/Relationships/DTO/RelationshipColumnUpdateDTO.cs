/*
 * Extends the create mapping with RelationColumnID for update input.
 */
namespace Brivitro.Repository.Services.Features.Relationships.DTO;

public class RelationshipColumnUpdateDTO: RelationshipColumnCreateDTO
{
    public int RelationColumnID { get; set; }
}
