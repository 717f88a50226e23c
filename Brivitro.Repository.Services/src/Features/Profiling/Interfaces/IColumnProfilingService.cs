/*
 * Declares two overloads that add profiling properties to column DTOs: one for a single DTO with
 * its column entity and permission object, one for collections of DTOs, columns and full
 * permission models. Both also receive custom field definitions and a cancellation token.
 */
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;

namespace Brivitro.Repository.Services.Features.Profiling.Interfaces
{
	using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
	public interface IColumnProfilingService
	{
		Task AppendProfilingProperties(ColumnDTO dto, Columns column, IEnumerable<CustomFields> cfDefinitions, IPermissionsFull columnPermissionObjects, CancellationToken ct);
		Task AppendProfilingProperties(IEnumerable<ColumnDTO> dtos, IEnumerable<Columns> columns, IEnumerable<CustomFields> cfDefinitions, IEnumerable<PermissionsObjectFullModel> columnsPermissionObjects, CancellationToken ct);
	}
}
