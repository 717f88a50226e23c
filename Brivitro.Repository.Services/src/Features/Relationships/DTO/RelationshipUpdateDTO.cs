/*
 * Update input whose column list holds RelationshipColumnUpdateDTO items.
 */
namespace Brivitro.Repository.Services.Features.Relationships.DTO
{
    public class RelationshipUpdateDTO : BaseRelationshipWriteDTO<RelationshipColumnUpdateDTO>
    {
    }
}
