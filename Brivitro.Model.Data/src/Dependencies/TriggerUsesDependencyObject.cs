/*
 * Holds one row describing a dependency tied to a trigger. It gives the database and schema with
 * their display flags and the dependent object's type, subtype, name and title. It also carries an
 * optional dependency description and the table name, table title and disabled flag. As in the
 * other dependency rows, the reader constructor passes to a virtual Initialize that copies columns
 * by name.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Dependencies;

public class TriggerUsesDependencyObject : IInitializable
{
	public string Server { get; set; }
	public string Database { get; set; }
	public string DatabaseTitle { get; set; }
	public bool? MultipleSchemas { get; set; }
	public bool? ShowSchema { get; set; }
	public bool? ShowSchemaOverride { get; set; }
	public string DatabaseType { get; set; }
	public string Schema { get; set; }
	public int ObjectId { get; set; }
	public string DestinationObjectType { get; set; }
	public int? DestinationObjectId { get; set; }
	public string Type { get; set; }
	public string Subtype { get; set; }
	public string Name { get; set; }
	public string Title { get; set; }
	public int? DependencyDescriptionsDependencyDescriptionsId { get; set; }
	public string DependencyDescriptionsDescription { get; set; }
	public int? DependencyDescriptionsOrdinalPosition { get; set; }
	public string TableName { get; set; }
	public string TableTitle { get; set; }
	/// <summary>
	/// IsDisabled is a plain bool read with Field&lt;bool&gt;, unlike the three nullable schema
	/// display flags.
	/// </summary>
	public bool IsDisabled { get; set; }

	public TriggerUsesDependencyObject()
	{

	}

	public TriggerUsesDependencyObject(DbDataReader data)
	{
		Initialize(data);
	}
	/// <summary>
	/// Unlike UsesDependencyObject, it reads no id, parent id, dependency id, source or status
	/// columns, and it adds object_id, table_name, table_title and is_disabled. It reads only the
	/// current row, so the reader must already be positioned.
	/// </summary>
	public virtual void Initialize(DbDataReader data)
	{
		Server = data.Field<string>("server");// server
		Database = data.Field<string>("database");// database
		DatabaseTitle = data.Field<string>("database_title");// database_title
		MultipleSchemas = data.Field<bool?>("multiple_schemas");// multiple_schemas
		ShowSchema = data.Field<bool?>("show_schema");// show_schema
		ShowSchemaOverride = data.Field<bool?>("show_schema_override");// show_schema_override
		DatabaseType = data.Field<string>("database_type");// database_type
		Schema = data.Field<string>("schema");// schema
		ObjectId = data.Field<int>("object_id");// object_id
		DestinationObjectType = data.Field<string>("destination_object_type");// destination_object_type
		DestinationObjectId = data.Field<int?>("destination_object_id");// destination_object_id
		Type = data.Field<string>("type");// type
		Subtype = data.Field<string>("subtype");// subtype
		Name = data.Field<string>("name");// name
		Title = data.Field<string>("title");// title
		DependencyDescriptionsDependencyDescriptionsId = data.Field<int?>("dependency_descriptions_dependency_descriptions_id");// dependency_descriptions_dependency_descriptions_id
		DependencyDescriptionsDescription = data.Field<string>("dependency_descriptions_description");// dependency_descriptions_description
		DependencyDescriptionsOrdinalPosition = data.Field<int?>("dependency_descriptions_ordinal_position");// dependency_descriptions_ordinal_position
		TableName = data.Field<string>("table_name");// table_name
		TableTitle = data.Field<string>("table_title");// table_title
		IsDisabled = data.Field<bool>("is_disabled");// is_disabled
	}
}
