/*
 * Declares one asynchronous create that turns a create model into a relationship DTO.
 */
using Brivitro.Repository.Services.Features.Relationships.DTO;

namespace Brivitro.Repository.Services.Features.Relationships.Interfaces;

public interface IRelationshipCreateService
{
	Task<RelationshipDTO> Create(RelationshipCreateDTO model);
}
