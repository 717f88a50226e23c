/*
 * Creates a synchronization record from values the caller has already extracted. Each argument
 * goes to its property, then the parameterless custom-field initialization runs.
 */
using System;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Object
{
	public class ObjectSynchronizationObjectForSnowflakeCopyHistory : ObjectSynchronizationObject
	{
		#region ------ CONSTRUCTOR --------
		/// <summary>
		/// ObjectsToLoadCustomFields is not set here. The dates are stored as given, without
		/// CheckMinimumDateTime.
		/// </summary>
		public ObjectSynchronizationObjectForSnowflakeCopyHistory(string name, string schema, string databaseName, string type, string subtype, string description, 
			string definition, string language, string functionType, string location, string externalId, DateTime? createDate, DateTime? modifyDate, int? linkedSourceId)
		{
			Name = name;
			Schema = schema;
			DatabaseName = databaseName;
			Type = type;
			Subtype = subtype;
			Description = description;
			Definition = definition;
			Language = language;
			FunctionType = functionType;
			Location = location;
			ExternalId = externalId;
			CreateDate = createDate;
			ModifyDate = modifyDate;
			LinkedSourceId = linkedSourceId;
			
			Initialize();
		}

		#endregion
	}
}
