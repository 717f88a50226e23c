/*
 * Combines a relation with its unique-constraint data, both filled from one DbDataReader row.
 */
using System.Data.Common;
using Brivitro.Model.Data.Tables.Constraints;

namespace Brivitro.Model.Data.Tables.Relations;

public class RelationWithColumnAndUniqueConstraint : RelationBaseDataObjectWithExtendedTables
{
	public RelationWithUniqueConstraintsObject RelationWithUniqueConstraint { get; set; }

	public RelationWithColumnAndUniqueConstraint()
	{
		// Created in both constructors so that Initialize(DbDataReader) never meets a null
		// RelationWithUniqueConstraint.
		RelationWithUniqueConstraint = new RelationWithUniqueConstraintsObject();
	}

	public RelationWithColumnAndUniqueConstraint(DbDataReader data)
	{
		RelationWithUniqueConstraint = new RelationWithUniqueConstraintsObject();
		Initialize(data);
	}

	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Initialize(DbDataReader data)
	{
		// The nested object reads the row first, then the base class reads the same row.
		RelationWithUniqueConstraint.Initialize(data);
		base.Initialize(data);
	}
}
