/*
 * Defines the read model of a key, with its parent object, status, description, custom fields and
 * columns, and an update model that takes every create field and adds the Id of the key to change.
 */
#nullable enable

using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Keys.DTO
{
	public class KeyDTO
	{
		public int Id { get; set; }

		public int ParentDatabaseObjectId { get; set; }
		public string? ParentDatabaseObjectClass { get; set; }
		public BaseObjectDTO? ParentDatabaseObject { get; set; }
		public string? Name { get; set; }

		public ValueNameDTO? Source { get; set; }
		public ValueNameDTO? Status { get; set; }
		public bool IsPrimaryKey { get; set; }
		public bool IsDisabled { get; set; }

		public PlainDescriptionDTO? Description { get; set; }
		/// <summary>
		/// Starts as null rather than an empty array, so readers must check for null before
		/// iterating.
		/// </summary>
		public CustomFieldDTO[]? CustomFields { get; set; } = null;
		public MetadataDTO? Metadata { get; set; }

		public IEnumerable<ColumnDTO>? Columns { get; set; }
	}

	/// <summary>
	/// Inherits every field of the create model, so anything added there is also accepted on
	/// update.
	/// </summary>
	public class KeyUpdateDTO : KeyCreateDTO
	{
		[Required]
		public int Id { get; set; }
	}
}
