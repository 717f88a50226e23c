/*
 * Holds one data type row from a DbDataReader. The reader constructor passes straight to
 * Initialize, which copies seven named columns into the properties. The parameterless constructor
 * leaves every property at its default for callers that fill it themselves.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataTypes;

public class DataTypeObject : IInitializable
{
	/// <summary>
	/// Id, name and global type have private setters, so outside this class they change only
	/// through Initialize.
	/// </summary>
	public int DatatypeId { get; private set; }// datatype_id
	public string Datatype { get; private set; }// datatype
	public string GlobalDatatype { get; private set; }
	public DateTime LastModificationDate { get; set; }
	public string CreatedBy { get; set; }
	public DateTime CreationDate { get; set; }
	public string ModifiedBy { get; set; }

	public DataTypeObject()
	{
	}

	public DataTypeObject(DbDataReader data)
	{
		Initialize(data);
	}

	/// <summary>
	/// Reads the current row by column name and never advances the reader, so the caller must
	/// already have it on a row.
	/// </summary>
	public void Initialize(DbDataReader data)
	{
		DatatypeId = data.Field<int>("datatype_id");
		Datatype = data.Field<string>("datatype");
		GlobalDatatype = data.Field<string>("global_datatype");
		LastModificationDate = data.Field<DateTime>("last_modification_date");
		CreatedBy = data.Field<string>("created_by");
		CreationDate = data.Field<DateTime>("creation_date");
		ModifiedBy = data.Field<string>("modified_by");
	}
}
