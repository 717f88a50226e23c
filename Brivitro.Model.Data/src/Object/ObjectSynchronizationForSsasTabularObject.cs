/*
 * Builds a synchronization record for a tabular Analysis Services metadata object. It takes the
 * object's name and reads description, database name and modified time from the containing model.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices.Tabular;
using System;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForSsasTabularObject : ObjectSynchronizationObject, IInitializable
    {
        #region ------ CONSTRUCTOR --------

        /// <summary>
        /// The custom-field list is stored before Initialize, whose last step runs the base
        /// custom-field initialization.
        /// </summary>
        public ObjectSynchronizationForSsasTabularObject(NamedMetadataObject data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(data);
        }
        #endregion
        #region Initializing
        /// <summary>
        /// Every object is typed Cube with subtype Cube, whatever its concrete class. CreateDate is
        /// always null, and ModifyDate is the model's ModifiedTime, not the object's own.
        /// </summary>
        private void Initialize(NamedMetadataObject data)
        {
            Name = data.Name;
            Schema = string.Empty;
            DatabaseName = data.Model?.Database?.Name;
            Description = data.Model.Description;
            Definition = null;
            CreateDate = null;
            ModifyDate = data.Model.ModifiedTime;
            FunctionType = null;
            Language = null;
            Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Cube);
            Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Cube, SharedObjectSubtypeEnum.ObjectSubtype.Cube);
            base.Initialize();
        }

        #endregion
    }
}
