using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Keys.DTO
{
	/// <summary>
	/// A new key (unique constraint) on a table, with its columns; KeyMapper copies it onto the
	/// entity.
	/// </summary>
	public class KeyCreateDTO
	{
		[Required]
		public int ParentDatabaseObjectId { get; set; }
		[Required]
		public string Name { get; set; }
		public bool IsPrimaryKey { get; set; }
		public string Description { get; set; }
		public IEnumerable<KeyColumnWriteDTO> Columns { get; set; }
	}
}
