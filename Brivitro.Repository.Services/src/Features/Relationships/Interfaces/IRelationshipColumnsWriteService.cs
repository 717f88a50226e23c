/*
 * Declares relationship column writes: a synchronous create, generic over any column create DTO
 * type and attached to a relationship entity, and an asynchronous update from an update model.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Relationships.DTO;

namespace Brivitro.Repository.Services.Features.Relationships.Interfaces;

public interface IRelationshipColumnsWriteService
{
	void CreateColumns<T>(BaseRelationshipWriteDTO<T> model, TablesRelations relationship) where T : RelationshipColumnCreateDTO;
	Task UpdateColumns(RelationshipUpdateDTO updateModel, TablesRelations relationship);
}
