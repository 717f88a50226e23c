using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.Relationships.DTO;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Relationships.Interfaces;

/// <summary>
/// Also a database object and custom field writer, so it carries those contracts too.
/// </summary>
public interface IRelationshipUpdateService: IWritableDatabaseObjectService, ICustomFieldsWriteMarkerService
{
	/// <summary>
	/// Updates relationship name and returns new one
	/// </summary>
	/// <param name="id">Relationship id</param>
	/// <param name="name">New name</param>
	/// <returns>New relationship name</returns>
	Task<string> UpdateName(int id, string name);
	/// <summary>
	/// Updates relationship an returns it
	/// </summary>
	/// <param name="input">Update model</param>
	/// <param name="id">Relationship id</param>
	/// <returns>Updated relationship</returns>
	/// <exception cref="NoAccessException">Thrown if user has no access to update relationship</exception>
	/// <exception cref="NotFoundException">Thrown if relationship doesn't exist</exception>
	Task<TablesRelations> Update(RelationshipUpdateDTO input, int id);
}
