/*
 * Holds one column reference for a key being written: the column's id and an optional position,
 * which may be null.
 */
#nullable enable

using Brivitro.Repository.Services.DTO;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.DTO;

namespace Brivitro.Repository.Services.Features.Keys.DTO
{
	public class KeyColumnWriteDTO
	{
		public int ColumnId { get; set; }

		public int? OrdinalPosition { get; set; }
	}
}
