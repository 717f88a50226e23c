/*
 * Holds one row of a uses dependency. The row gives its own, parent and dependency ids, the
 * server, database and schema display settings, and the object's name, title, type, subtype and
 * source. It also carries the destination object and database ids and a status string. The reader
 * constructor calls the virtual Initialize, which UsedByDependencyObject overrides to add table
 * columns, so in that subclass the override runs during construction.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Dependencies;

public class UsesDependencyObject : IInitializable, Common.Interfaces.IStatus
{
	/// <summary>
	/// The three row ids are plain ints, while the destination object and database ids are
	/// nullable.
	/// </summary>
	public int Id { get; set; }
	public int ParentId { get; set; }
	public int DependencyId { get; set; }
	public string Server { get; set; }
	public string Database { get; set; }
	public string DatabaseTitle { get; set; }
	public bool? MultipleSchemas { get; set; }
	public bool? ShowSchema { get; set; }
	public bool? ShowSchemaOverride { get; set; }
	public string DatabaseType { get; set; }
	public string Schema { get; set; }
	public string Name { get; set; }
	public string Title { get; set; }
	public string ObjectSource { get; set; }
	public string DestinationObjectType { get; set; }
	public int? DestinationObjectId { get; set; }
	public int? DestinationDatabaseId { get; set; }
	public string Type { get; set; }
	public string Subtype { get; set; }
	public string Source { get; set; }
	public string Status { get; set; }

	public UsesDependencyObject()
	{

	}

	public UsesDependencyObject(DbDataReader data)
	{
		Initialize(data);
	}
	/// <summary>
	/// Virtual so a subclass can read its extra columns and then call this one; it reads only the
	/// current row and leaves the reader where it is.
	/// </summary>
	public virtual void Initialize(DbDataReader data)
	{
		Id = data.Field<int>("id");// id
		ParentId = data.Field<int>("parent_id");// parent_id
		DependencyId = data.Field<int>("dependency_id");// dependency_id
		Server = data.Field<string>("server");// server
		Database = data.Field<string>("database");// database
		DatabaseTitle = data.Field<string>("database_title");// database_title
		MultipleSchemas = data.Field<bool?>("multiple_schemas");// multiple_schemas
		ShowSchema = data.Field<bool?>("show_schema");// show_schema
		ShowSchemaOverride = data.Field<bool?>("show_schema_override");// show_schema_override
		DatabaseType = data.Field<string>("database_type");// database_type
		Schema = data.Field<string>("schema");// schema
		Name = data.Field<string>("name");// name
		Title = data.Field<string>("title");// title
		ObjectSource = data.Field<string>("object_source");// object_source
		DestinationObjectType = data.Field<string>("destination_object_type");// destination_object_type
		DestinationObjectId = data.Field<int?>("destination_object_id");// destination_object_id
		// destination_database_id is read as nullable, the same way as destination_object_id.
		DestinationDatabaseId = data.Field<int?>("destination_database_id");
		Type = data.Field<string>("type");// type
		Subtype = data.Field<string>("subtype");// subtype
		Source = data.Field<string>("source");// source
		Status = data.Field<string>("status");// status
	}
}
