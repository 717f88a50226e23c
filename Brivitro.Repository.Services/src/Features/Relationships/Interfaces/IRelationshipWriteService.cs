using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Relationships.Interfaces;

/// <summary>
/// Combines create, update and delete in one service.
/// </summary>
public interface IRelationshipWriteService : IRelationshipCreateService, IRelationshipUpdateService
{
	/// <summary>
	/// Deletes relationship with given id
	/// </summary>
	/// <param name="id">Relationship id</param>
	/// <remarks>
	/// No exception is thrown when relationship with given id doesn't exist
	/// </remarks>
	Task Delete(int id);
}
