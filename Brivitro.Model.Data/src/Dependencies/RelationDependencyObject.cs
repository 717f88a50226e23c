/*
 * Holds one row describing a relation-based dependency. The row gives the server and database with
 * its schema display flags, the relation title, and the object at the other end with its name,
 * type, subtype and source. It also carries an optional dependency description with its ordinal
 * position, plus the foreign and primary key type strings. The reader constructor calls
 * Initialize, which copies each column by name. Initialize is virtual, so a subclass override
 * would also run from that constructor, before the subclass constructor body.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Dependencies;

public class RelationDependencyObject : IInitializable
{
	/// <summary>
	/// DatabaseId is nullable while ObjectId is not; ObjectId is the only id here read as a plain
	/// int.
	/// </summary>
	public int? DatabaseId { get; set; }
	public string DatabaseType { get; set; }
	public string Server { get; set; }
	public string Database { get; set; }
	public string DatabaseTitle { get; set; }
	public bool? MultipleSchemas { get; set; }
	public bool? ShowSchema { get; set; }
	public bool? ShowSchemaOverride { get; set; }
	public string Schema { get; set; }
	public int ObjectId { get; set; }
	public string RelationTitle { get; set; }
	public string DestinationObjectType { get; set; }
	public int? DestinationObjectId { get; set; }
	public string Name { get; set; }
	public string Title { get; set; }
	public string ObjectSource { get; set; }
	public string ObjectType { get; set; }
	public string Subtype { get; set; }
	public string Source { get; set; }
	/// <summary>
	/// The three DependencyDescriptions properties come from the dependency_descriptions_* columns;
	/// the id and ordinal position are nullable.
	/// </summary>
	public int? DependencyDescriptionsDependencyDescriptionsId { get; set; }
	public string DependencyDescriptionsDescription { get; set; }
	public int? DependencyDescriptionsOrdinalPosition { get; set; }
	public string FkType { get; set; }
	public string PkType { get; set; }

	public RelationDependencyObject()
	{

	}

	public RelationDependencyObject(DbDataReader data)
	{
		Initialize(data);
	}
	/// <summary>
	/// Only reads the current row by column name and never calls Read, so the caller positions the
	/// reader first; the column names must match the query's aliases exactly.
	/// </summary>
	public virtual void Initialize(DbDataReader data)
	{
		DatabaseId = data.Field<int?>("database_id");// database_id
		DatabaseType = data.Field<string>("database_type");// database_type
		Server = data.Field<string>("server");// server
		Database = data.Field<string>("database");// database
		DatabaseTitle = data.Field<string>("database_title");// database_title
		MultipleSchemas = data.Field<bool?>("multiple_schemas");// multiple_schemas
		ShowSchema = data.Field<bool?>("show_schema");// show_schema
		ShowSchemaOverride = data.Field<bool?>("show_schema_override");// show_schema_override
		Schema = data.Field<string>("schema");// schema
		ObjectId = data.Field<int>("object_id");// object_id
		RelationTitle = data.Field<string>("relation_title");// relation_title
		DestinationObjectType = data.Field<string>("destination_object_type");// destination_object_type
		DestinationObjectId = data.Field<int?>("destination_object_id");// destination_object_id
		Name = data.Field<string>("name");// name
		Title = data.Field<string>("title");// title
		ObjectSource = data.Field<string>("object_source");// object_source
		ObjectType = data.Field<string>("object_type");// object_type
		Subtype = data.Field<string>("subtype");// subtype
		Source = data.Field<string>("source");// source
		DependencyDescriptionsDependencyDescriptionsId = data.Field<int?>("dependency_descriptions_dependency_descriptions_id");// dependency_descriptions_dependency_descriptions_id
		DependencyDescriptionsDescription = data.Field<string>("dependency_descriptions_description");// dependency_descriptions_description
		DependencyDescriptionsOrdinalPosition = data.Field<int?>("dependency_descriptions_ordinal_position");// dependency_descriptions_ordinal_position
		FkType = data.Field<string>("fk_type");
		PkType = data.Field<string>("pk_type");
	}
}
