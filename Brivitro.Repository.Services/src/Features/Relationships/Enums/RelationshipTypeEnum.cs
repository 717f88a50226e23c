namespace Brivitro.Repository.Services.Features.Relationships.Enums
{
	/// <summary>
	/// Tells which side of a relationship a column belongs to.
	/// </summary>
	public enum RelationshipTypeEnum
	{
		/// <summary>
		/// Referencing table's columns and referenced table's characteristics are different in each table.
		/// </summary>
		Referencing,
		/// <summary>
		/// Referenced table's columns and referencing table's characteristics are different in each table.
		/// </summary>
		Referenced
	}
}
