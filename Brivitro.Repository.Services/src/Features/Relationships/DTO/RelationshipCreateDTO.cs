/*
 * Create input whose column list holds RelationshipColumnCreateDTO items.
 */
namespace Brivitro.Repository.Services.Features.Relationships.DTO
{
    public class RelationshipCreateDTO: BaseRelationshipWriteDTO<RelationshipColumnCreateDTO>
    {
    }
}
